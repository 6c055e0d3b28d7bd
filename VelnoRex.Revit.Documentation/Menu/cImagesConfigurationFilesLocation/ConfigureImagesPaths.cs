using System.Windows.Forms;

using Ac.Mui;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies.Settings;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.Documentation.Menu.cImagesConfigurationFilesLocation;

/// <summary>
/// Asks for the images folder and saves it for the rebar image commands and the QR code command.
/// </summary>
public class ConfigureImagesPaths : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        using (var dialog = new FolderBrowserDialog { Description = Localization.GetString("ImagesSaveLocation") })
        {
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return Result.Cancelled;
            }

            Save(dialog.SelectedPath);
        }

        return Result.Succeeded;
    }

    /// <summary>
    /// Writes the folder into the rebar image settings (SmartAssemblies folder) and into SortMark's settings, which
    /// the QR code command reads.
    /// </summary>
    public static void Save(string imagesFolder)
    {
        var injector = new FramingSettingsPathsInjector();
        injector.SetSmartAssembliesToolSettingsPath();
        var imageSettings = RebarImageSettings.Load();
        imageSettings.ImagesFolder = imagesFolder;
        imageSettings.Save();

        injector.SetSortMarkToolSettingsPath();
        var sortMarkSettings = SortMarkSettings.Load();
        sortMarkSettings.ImagesFolder = imagesFolder;
        sortMarkSettings.Save();
    }
}
