using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Excel2R.WinTooltip;

namespace VelnoRex.Revit.Excel2R.Commands;

/// <summary>
/// Switches the tooltip of imported values off: the app leaves the host's idling and hides its window.
/// </summary>
public class CommandToolTipOff : ExternalCommandBase
{
    private App _app;

    public Result Start(UIApplication uiApp, App app, bool checkForLicence)
    {
        _app = app;
        CheckForLicence = checkForLicence;
        return Start(uiApp);
    }

    public override Result StartExecute(UIApplication uiApp)
    {
        _app.UnsubscribeIdling();
        return Result.Succeeded;
    }
}
