/*
 * Lets the user pick the template project file and stores its path in the saved settings.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// A file dialog choosing the template project, whose path SaveTemplatePath keeps in the settings.
/// </summary>
public class cRevitTemplateFilePathConfiguration : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        // The dialog starts at the path stored now, and its filter admits .rvt and .xml files.
        using (var dialog = new OpenFileDialog { Filter = "Revit project (*.rvt;*.xml)|*.rvt;*.xml", FileName = SmartAssembliesSettings.Load().TemplateFilePath })
        {
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return Result.Cancelled;
            }

            SaveTemplatePath(dialog.FileName);
        }

        return Result.Succeeded;
    }

    /// <summary>
    /// Reloads the settings and changes only the path, so the other saved values persist.
    /// </summary>
    public static void SaveTemplatePath(string path)
    {
        var settings = SmartAssembliesSettings.Load();
        settings.TemplateFilePath = path;
        settings.Save();
    }
}
