using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.DynamicLegend.ViewModels;
using VelnoRex.Revit.DynamicLegend.Views;

namespace VelnoRex.Revit.DynamicLegend.Commands;

/// <summary>
/// A window to pick element types, then a legend of them: the active legend is updated when the tool made it,
/// otherwise a new legend is created.
/// </summary>
public class CommandLegendNew : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var doc = uiApp.ActiveUIDocument.Document;
        var viewModel = new LegendTypesViewModel(doc, uiApp.ActiveUIDocument.ActiveView);
        if (new LegendTypesWindow(viewModel).ShowDialog() != true)
        {
            return Result.Cancelled;
        }

        using (var transaction = new Transaction(doc, GetType().Name))
        {
            transaction.Start();
            viewModel.Apply();
            transaction.Commit();
        }

        return Result.Succeeded;
    }
}
