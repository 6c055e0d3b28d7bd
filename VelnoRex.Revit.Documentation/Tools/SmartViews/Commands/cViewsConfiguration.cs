using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartViews;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartViews.ViewModels;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Shows the window editing the SmartViews settings, read from and saved to the tool's folder.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class cViewsConfiguration : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        new FramingSettingsPathsInjector().SetSmartViewsToolSettingsPath();
        new SmartViewsConfigurationWindow(new SmartViewsConfigurationViewModel()).ShowDialog();
        return Result.Succeeded;
    }
}
