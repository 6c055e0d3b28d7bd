using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Saves the configuration recorded on the selected assembly as the named configuration of its name (added when
/// missing, its categories kept when present).
/// </summary>
public class cSaveConfigurationFromAssembly : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var assembly = AssemblyViews.Selected(uiApp.ActiveUIDocument, false).FirstOrDefault();
        var recorded = assembly == null ? null : AssemblyViews.ConfigurationOf(assembly);
        if (string.IsNullOrEmpty(recorded?.Name))
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageSelectAssembly"));
            return Result.Cancelled;
        }

        var settings = SmartAssembliesSettings.Load();
        var configuration = settings.Find(recorded.Name);
        if (configuration == null)
        {
            settings.Configurations.Add(configuration = new AssemblyConfiguration { Name = recorded.Name });
        }

        configuration.Views = recorded.Views;
        settings.Save();
        return Result.Succeeded;
    }
}
