using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartSheets.ViewModels;
using VelnoRex.Revit.SmartSheets.Views;

namespace VelnoRex.Revit.SmartSheets.Commands;

/// <summary>
/// Shows the window editing the sheets' numbers and names.
/// </summary>
public class cManageSheets : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var viewModel = new ManageSheetsViewModel(uiApp.ActiveUIDocument.Document);
        return new ManageSheetsWindow(viewModel).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
