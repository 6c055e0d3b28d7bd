using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// A window choosing a configuration for the selected assemblies, which then get its views.
/// </summary>
public class cChangeWDCTo : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var assemblies = AssemblyViews.SelectedOrTell(uiApp.ActiveUIDocument, GetType().Name);
        if (assemblies.Count == 0)
        {
            return Result.Cancelled;
        }

        return new ChangeConfigurationWindow(new ConfigurationChooserViewModel(assemblies)).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
