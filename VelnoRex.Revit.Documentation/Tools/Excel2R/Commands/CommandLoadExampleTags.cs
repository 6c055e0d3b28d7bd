using System.IO;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.Excel2R.Commands;

/// <summary>
/// Loads the sample tag families shipped with the tool (Resources/ExampleTags beside the assembly) into the document;
/// families already loaded are left as they are.
/// </summary>
public class CommandLoadExampleTags : ExternalCommandBase
{
    private static string ExampleTagsFolder =>
        Path.Combine(Path.GetDirectoryName(typeof(CommandLoadExampleTags).Assembly.Location), "Resources", "ExampleTags");

    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var files = Directory.GetFiles(ExampleTagsFolder, "*.rfa");
        var loaded = files.Count(f => doc.LoadFamily(f));
        TaskDialog.Show("Excel2R", string.Format(Localization.GetString("messageExampleTagsLoaded"), loaded, files.Length - loaded));
        return Result.Succeeded;
    }
}
