/*
 * Opens the Viewports window when the active view is a sheet; otherwise it shows a message and
 * cancels. The result is Succeeded only when the dialog returns true.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartSheets.ViewModels;
using VelnoRex.Revit.SmartSheets.Views;

namespace VelnoRex.Revit.SmartSheets.Commands;

/// <summary>
/// Shows the window editing the detail numbers of the active sheet's viewports.
/// </summary>
public class cViewports : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        if (!(uiApp.ActiveUIDocument.ActiveView is ViewSheet sheet))
        {
            TaskDialog.Show(Localization.GetString("ManageViewports"), Localization.GetString("messageOpenSheet"));
            return Result.Cancelled;
        }

        return new ViewportsWindow(new ViewportsViewModel(sheet)).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
