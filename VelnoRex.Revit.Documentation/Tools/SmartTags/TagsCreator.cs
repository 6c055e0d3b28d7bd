using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitPlugin1.Classes.WorkShop.SmartTags.Models;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Factories.Helpers;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

namespace VelnoRex.Revit.SmartTags;

/// <summary>
/// Builds and carries out tagging requests, and finds the tags of the active view and the elements they tag.
/// </summary>
internal static class TagsCreator
{
    /// <summary>
    /// The active view's tags, or only the selected ones.
    /// </summary>
    public static List<IndependentTag> TagsInView(UIDocument uiDoc, bool selectedOnly)
    {
        var selected = uiDoc.Selection.GetElementIds();
        return new FilteredElementCollector(uiDoc.Document, uiDoc.ActiveView.Id).OfClass(typeof(IndependentTag)).Cast<IndependentTag>()
            .Where(t => !selectedOnly || selected.Contains(t.Id)).ToList();
    }

    /// <summary>
    /// The request for those of the elements that are of a configured category and that no tag in the view tags yet.
    /// </summary>
    public static ElementsToTag Untagged(UIDocument uiDoc, IEnumerable<ElementOrLinkedElement> elements, TaggingConfiguration configuration)
    {
        var tagged = new HashSet<(long, long)>(TagsInView(uiDoc, false).SelectMany(t => t.GetTaggedElementIds())
            .Select(i => i.LinkInstanceId == ElementId.InvalidElementId ? (-1L, i.HostElementId.Value) : (i.LinkInstanceId.Value, i.LinkedElementId.Value)));
        return new ElementsToTag
        {
            View = uiDoc.ActiveView,
            ElementsComb = elements.Where(e => configuration.For(e.Element.Category) != null &&
                !tagged.Contains((e.LinkInstance?.Id.Value ?? -1L, e.Element.Id.Value))).ToList(),
            TagConfig = configuration,
        };
    }

    /// <summary>
    /// Tags each element of the request at its location plus its category's offset, with the category's tag type
    /// (the category's default tag when the document has no such type).
    /// </summary>
    public static void Create(ElementsToTag request)
    {
        var doc = request.View.Document;
        foreach (var element in request.ElementsComb)
        {
            var category = request.TagConfig.For(element.Element.Category);
            var head = element.Location + category.Offset;
            if (category.TagTypeId == ElementId.InvalidElementId)
            {
                IndependentTag.Create(doc, request.View.Id, element.Reference, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, head);
            }
            else
            {
                IndependentTag.Create(doc, category.TagTypeId, request.View.Id, element.Reference, false, TagOrientation.Horizontal, head);
            }
        }
    }

    /// <summary>
    /// The element the tag tags, in this model or in a loaded link; null when it is gone.
    /// </summary>
    public static ElementOrLinkedElement TaggedElement(IndependentTag tag)
    {
        var id = tag.GetTaggedElementIds().First();
        if (id.LinkInstanceId == ElementId.InvalidElementId)
        {
            var element = tag.Document.GetElement(id.HostElementId);
            return element == null ? null : new ElementOrLinkedElement(element);
        }

        var link = tag.Document.GetElement(id.LinkInstanceId) as RevitLinkInstance;
        var linked = link?.GetLinkDocument()?.GetElement(id.LinkedElementId);
        return linked == null ? null : new ElementOrLinkedElement(linked, link);
    }
}
