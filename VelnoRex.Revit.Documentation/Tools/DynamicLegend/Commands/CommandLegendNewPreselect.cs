/*
 * Each selected element is mapped to its type, and elements with no ElementType are dropped along
 * with duplicates, so two walls of one type make one row.
 */
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.DynamicLegend.Commands;

/// <summary>
/// Creates a legend of the selected elements' types, without a window.
/// </summary>
public class CommandLegendNewPreselect : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var types = uiApp.ActiveUIDocument.Selection.GetElementIds()
            .Select(id => doc.GetElement(doc.GetElement(id).GetTypeId()))
            .OfType<ElementType>().Distinct().ToList();
        if (types.Count == 0)
        {
            TaskDialog.Show("DynamicLegend", Localization.GetString("messageLegendSelectElements"));
            return Result.Cancelled;
        }

        // No legend is passed, so Build always creates a new drafting view here.
        LegendBuilder.Build(doc, types);
        return Result.Succeeded;
    }
}
