/*
 * Opens the configurations editor on the first selected assembly's document, with the
 * configuration name recorded on that assembly preselected; the result follows the dialog's
 * outcome.
 */
using System.Linq;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// The configurations editor, showing the named configuration of the selected assembly.
/// </summary>
public class cOpenAssInstanceConfig : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        // Only the first assembly counts when several are selected, and none cancels the command
        // without a window.
        var assembly = AssemblyViews.SelectedOrTell(uiApp.ActiveUIDocument, GetType().Name).FirstOrDefault();
        if (assembly == null)
        {
            return Result.Cancelled;
        }

        var viewModel = new ConfigurationsViewModel(assembly.Document, AssemblyViews.ConfigurationOf(assembly).Name);
        return new AssembliesConfigurationWindow(viewModel).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
