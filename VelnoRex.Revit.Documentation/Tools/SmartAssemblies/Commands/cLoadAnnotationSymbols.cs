/*
 * Loads each family file in the folder of the configured template project into the document and
 * reports how many loads succeeded.
 */
using System.IO;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Loads the annotation families (.rfa) kept in the template project's folder; loaded ones are left.
/// </summary>
public class cLoadAnnotationSymbols : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var path = SmartAssembliesSettings.Load().TemplateFilePath;
        // A missing or empty path ends the command before any folder is searched.
        if (!File.Exists(path))
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageNoTemplateProject"));
            return Result.Cancelled;
        }

        var loaded = 0;
        foreach (var file in Directory.GetFiles(Path.GetDirectoryName(path), "*.rfa"))
        {
            // LoadFamily returns false for a family already in the document, so the count shows
            // only new loads.
            if (doc.LoadFamily(file, out Family _))
            {
                loaded++;
            }
        }

        TaskDialog.Show(GetType().Name, string.Format(Localization.GetString("messageFamiliesLoaded"), loaded));
        return Result.Succeeded;
    }
}
