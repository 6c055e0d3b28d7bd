using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Licensing;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

namespace VelnoRex.Revit.SmartTags;

/// <summary>
/// Holds the tagging configuration the tag entries work with.
/// </summary>
public static class SmartTagsInitializer
{
    public static TaggingConfiguration Configuration { get; private set; } = new TaggingConfiguration();

    /// <summary>
    /// Loads the tagging configuration from the tool's folder and finds each category's tag type in the active
    /// document. A refused licence (check on) leaves an empty configuration, so nothing is tagged.
    /// </summary>
    public static void PrepareSmartTags(UIApplication uiApp, bool checkForLicence)
    {
        if (checkForLicence && !LicenceService.IsLicensed(nameof(SmartTagsInitializer)))
        {
            TaskDialog.Show(nameof(SmartTagsInitializer), Localization.GetString("messageNoLicence", "No valid licence: the command does not run."));
            Configuration = new TaggingConfiguration();
            return;
        }

        Configuration = TaggingConfiguration.Load();
        var tagTypes = new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(FamilySymbol)).ToList();
        foreach (var category in Configuration.Categories)
        {
            category.TagTypeId = tagTypes.FirstOrDefault(t => t.Name == category.TagTypeName)?.Id ?? ElementId.InvalidElementId;
        }
    }
}
