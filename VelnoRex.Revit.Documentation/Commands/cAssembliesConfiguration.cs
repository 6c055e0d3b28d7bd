using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.Documentation.Commands;

/// <summary>
/// The assembly configurations editor. The menu starts it with no settings-path action, so it points the settings
/// at the SmartAssemblies folder itself.
/// </summary>
public class cAssembliesConfiguration : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        new FramingSettingsPathsInjector().SetSmartAssembliesToolSettingsPath();
        var viewModel = new ConfigurationsViewModel(uiApp.ActiveUIDocument.Document);
        return new AssembliesConfigurationWindow(viewModel).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
