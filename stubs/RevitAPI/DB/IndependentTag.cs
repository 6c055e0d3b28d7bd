// Revit stand-in (not Autodesk's code): annotation tags, of a host element or of an element in a linked model.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public enum TagOrientation { Horizontal, Vertical, AnyModelDirection }
    public enum TagMode { TM_ADDBY_CATEGORY, TM_ADDBY_MULTICATEGORY, TM_ADDBY_MATERIAL }

    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }
        public LinkElementId(ElementId linkInstanceId, ElementId linkedElementId) { LinkInstanceId = linkInstanceId; LinkedElementId = linkedElementId; }
        public ElementId HostElementId { get; } = ElementId.InvalidElementId;
        public ElementId LinkInstanceId { get; } = ElementId.InvalidElementId;
        public ElementId LinkedElementId { get; } = ElementId.InvalidElementId;
    }

    public class IndependentTag : Element
    {
        private XYZ _head = XYZ.Zero;

        /// <summary>The tagged element: in this document, or (LinkInstanceId set) in that link's document.</summary>
        public ElementId TaggedLocalElementId { get; private set; } = ElementId.InvalidElementId;
        public ElementId LinkInstanceId { get; private set; } = ElementId.InvalidElementId;
        public ElementId LinkedElementId { get; private set; } = ElementId.InvalidElementId;
        /// <summary>
        /// Setting this or TagOrientation needs no open transaction in this stub, unlike
        /// TagHeadPosition. Revit rejects any model change made outside a transaction.
        /// </summary>
        public bool HasLeader { get; set; }
        public TagOrientation TagOrientation { get; set; }

        public XYZ TagHeadPosition
        {
            get => _head;
            set { Document?.CheckModifiable(); _head = value; Touch(); }
        }

        public ICollection<ElementId> GetTaggedLocalElementIds() =>
            TaggedLocalElementId == ElementId.InvalidElementId ? new List<ElementId>() : new List<ElementId> { TaggedLocalElementId };

        public LinkElementId TaggedElementId => LinkInstanceId != ElementId.InvalidElementId
            ? new LinkElementId(LinkInstanceId, LinkedElementId) : new LinkElementId(TaggedLocalElementId);

        public ISet<LinkElementId> GetTaggedElementIds() => new HashSet<LinkElementId> { TaggedElementId };

        public bool IsOrphaned => LinkInstanceId == ElementId.InvalidElementId && Document?.GetElement(TaggedLocalElementId) == null;

        public static IndependentTag Create(Document document, ElementId tagTypeId, ElementId ownerViewId, Reference referenceToTag,
            bool addLeader, TagOrientation tagOrientation, XYZ pnt)
        {
            var linked = referenceToTag.LinkedElementId != ElementId.InvalidElementId;
            var tag = new IndependentTag
            {
                OwnerViewId = ownerViewId, TypeId = tagTypeId, HasLeader = addLeader, TagOrientation = tagOrientation, _head = pnt,
                TaggedLocalElementId = linked ? ElementId.InvalidElementId : referenceToTag.ElementId,
                LinkInstanceId = linked ? referenceToTag.ElementId : ElementId.InvalidElementId,
                LinkedElementId = linked ? referenceToTag.LinkedElementId : ElementId.InvalidElementId,
            };
            tag.Category = (document.GetElement(tagTypeId) as ElementType)?.Category ?? Category.Of(BuiltInCategory.OST_MultiCategoryTags);
            return document.AddElement(tag);
        }

        /// <summary>
        /// The tagMode argument is ignored, so the tag gets no type and the multi-category tag
        /// category. Revit picks the default tag type for that mode.
        /// </summary>
        public static IndependentTag Create(Document document, ElementId ownerViewId, Reference referenceToTag, bool addLeader,
            TagMode tagMode, TagOrientation tagOrientation, XYZ pnt) =>
            Create(document, ElementId.InvalidElementId, ownerViewId, referenceToTag, addLeader, tagOrientation, pnt);

        internal override bool DependsOnAny(HashSet<ElementId> ids) =>
            base.DependsOnAny(ids) || ids.Contains(TaggedLocalElementId) || ids.Contains(LinkInstanceId);

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            _head = ModelXml.Xyz(x, "head", XYZ.Zero);
            TaggedLocalElementId = ModelXml.Id(x, "tagged");
            LinkInstanceId = ModelXml.Id(x, "link");
            LinkedElementId = ModelXml.Id(x, "linkedElement");
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            x.SetAttributeValue("head", ModelXml.Format(_head));
            ModelXml.SetId(x, "tagged", TaggedLocalElementId);
            ModelXml.SetId(x, "link", LinkInstanceId);
            ModelXml.SetId(x, "linkedElement", LinkedElementId);
        }
    }
}
