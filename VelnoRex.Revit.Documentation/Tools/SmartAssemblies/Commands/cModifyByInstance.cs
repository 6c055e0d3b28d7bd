/*
 * Opens the per-assembly configuration window for the first selected assembly and reports success
 * only when the dialog closes with true.
 */
using System.Linq;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// A window editing the configuration recorded on the selected assembly.
/// </summary>
public class cModifyByInstance : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        // With no assembly, FirstOrDefault gives null and the command cancels without a window.
        var assembly = AssemblyViews.SelectedOrTell(uiApp.ActiveUIDocument, GetType().Name).FirstOrDefault();
        if (assembly == null)
        {
            return Result.Cancelled;
        }

        return new InstanceConfigurationWindow(new InstanceConfigurationViewModel(assembly)).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
