using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Factories.Helpers;
using VelnoRex.Revit.SmartTags.Commands.LinkedFiles;

namespace VelnoRex.Revit.SmartTags.QuickMenu;

/// <summary>
/// The tag actions on the active view.
/// </summary>
public static class SmartTagsAsyncMainViewVM
{
    /// <summary>
    /// Tags the untagged elements of the configured categories in the active view and in the active loaded links.
    /// </summary>
    public static void TagElementsInView(UIApplication uiApp)
    {
        var uiDoc = uiApp.ActiveUIDocument;
        var doc = uiDoc.Document;
        var configuration = SmartTagsInitializer.Configuration;
        var elements = new FilteredElementCollector(doc, uiDoc.ActiveView.Id).WhereElementIsNotElementType().Select(e => new ElementOrLinkedElement(e))
            .Concat(LinkedFilesConfig.GetValidLinkedDocumentInstances(doc).Where(configuration.IsActive).SelectMany(link =>
                new FilteredElementCollector(doc, uiDoc.ActiveView.Id, link.Id).WhereElementIsNotElementType().Select(e => new ElementOrLinkedElement(e, link))));
        using (var transaction = new Transaction(doc, "Tag Elements"))
        {
            transaction.Start();
            TagsCreator.Create(TagsCreator.Untagged(uiDoc, elements, configuration));
            transaction.Commit();
        }
    }

    public static void UpdateTagElementsInView(UIApplication uiApp)
    {
        TagsUpdater.UpdateTags(uiApp, false);
    }
}
