using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SmartTags;

public static class TagsUpdater
{
    /// <summary>
    /// Moves the active view's tags (only the selected ones when selectedOnly) back to their element's location plus
    /// the offset of its category; tags of other categories stay.
    /// </summary>
    public static void UpdateTags(UIApplication uiApp, bool selectedOnly)
    {
        var uiDoc = uiApp.ActiveUIDocument;
        using (var transaction = new Transaction(uiDoc.Document, "Update Tags"))
        {
            transaction.Start();
            foreach (var tag in TagsCreator.TagsInView(uiDoc, selectedOnly))
            {
                var element = TagsCreator.TaggedElement(tag);
                var category = element == null ? null : SmartTagsInitializer.Configuration.For(element.Element.Category);
                if (category != null)
                {
                    tag.TagHeadPosition = element.Location + category.Offset;
                }
            }

            transaction.Commit();
        }
    }
}
