// Revit stand-in (not Autodesk's code): the element kinds the model file holds (types, family instances, grids, walls, lines, annotations).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = "";
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); FamilyName = (string)x.Attribute("family") ?? ""; }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); if (FamilyName != "") x.SetAttributeValue("family", FamilyName); }
    }

    public class Family : Element
    {
        public Category FamilyCategory => Category;
        public ISet<ElementId> GetFamilySymbolIds() =>
            new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(s => s.Family == this).Select(s => s.Id));
    }

    public class FamilySymbol : ElementType
    {
        public Family Family => Document?.Elements.OfType<Family>().FirstOrDefault(f => f.Name == FamilyName);
        /// <summary>
        /// Starts true, so Activate changes nothing; in Revit a symbol not yet placed in the
        /// document is inactive until it is activated.
        /// </summary>
        public bool IsActive { get; private set; } = true;
        public void Activate() => IsActive = true;
    }

    public class FamilyInstance : Element
    {
        private XYZ _facing = XYZ.BasisY, _hand = XYZ.BasisX;

        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;
        public Element Host => Document?.GetElement(HostId);
        public bool FacingFlipped { get; private set; }
        public bool HandFlipped { get; private set; }
        /// <summary>
        /// Settable here; Revit's Mirrored is read-only.
        /// </summary>
        public bool Mirrored { get; set; }
        /// <summary>The facing and hand directions, with the flips applied.</summary>
        public XYZ FacingOrientation => FacingFlipped ? _facing.Negate() : _facing;
        public XYZ HandOrientation => HandFlipped ? _hand.Negate() : _hand;
        public Transform GetTransform()
        {
            var t = Transform.Identity;
            t.Origin = (Location as LocationPoint)?.Point ?? XYZ.Zero;
            t.BasisX = _hand; t.BasisY = _facing; t.BasisZ = _hand.CrossProduct(_facing);
            return t;
        }

        internal override bool DependsOnAny(HashSet<ElementId> ids) => base.DependsOnAny(ids) || ids.Contains(HostId);

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            _facing = ModelXml.Xyz(x, "facing", XYZ.BasisY);
            _hand = ModelXml.Xyz(x, "hand", XYZ.BasisX);
            FacingFlipped = ModelXml.Bool(x, "facingFlipped");
            HandFlipped = ModelXml.Bool(x, "handFlipped");
            Mirrored = ModelXml.Bool(x, "mirrored");
            HostId = ModelXml.Id(x, "host");
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            x.SetAttributeValue("facing", ModelXml.Format(_facing));
            x.SetAttributeValue("hand", ModelXml.Format(_hand));
            if (FacingFlipped) x.SetAttributeValue("facingFlipped", true);
            if (HandFlipped) x.SetAttributeValue("handFlipped", true);
            if (Mirrored) x.SetAttributeValue("mirrored", true);
            ModelXml.SetId(x, "host", HostId);
        }
    }

    public abstract class DatumPlane : Element
    {
    }

    public class Grid : DatumPlane
    {
        public Grid() { Category = Category.Of(BuiltInCategory.OST_Grids); }
        public Curve Curve => (Location as LocationCurve)?.Curve;

        /// <summary>A name another grid of the document holds is refused.</summary>
        public override string Name
        {
            get => base.Name;
            set
            {
                if (Document != null && Document.Elements.OfType<Grid>().Any(g => g != this && g.Name == value))
                    throw new Exceptions.ArgumentException($"The name '{value}' is already in use by another grid.");
                base.Name = value;
            }
        }
    }

    public class Level : DatumPlane
    {
        public double Elevation { get; set; }
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); Elevation = ModelXml.Double(x, "elevation"); }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); x.SetAttributeValue("elevation", ModelXml.Format(Elevation)); }
    }

    public class HostObject : Element
    {
    }

    public enum WallKind { Unknown = -1, Basic, Curtain, Stacked }

    public class WallType : HostObjAttributes
    {
        public double Width { get; set; } = 1;
        public WallKind Kind { get; set; } = WallKind.Basic;
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); Width = ModelXml.Double(x, "width", 1); }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); x.SetAttributeValue("width", ModelXml.Format(Width)); }
    }

    public class HostObjAttributes : ElementType
    {
    }

    public class Wall : HostObject
    {
        public Wall() { Category = Category.Of(BuiltInCategory.OST_Walls); }
        public WallType WallType => Document?.GetElement(GetTypeId()) as WallType;
        public double Width => WallType?.Width ?? 1;
        /// <summary>
        /// Settable here; Revit's Wall.Flipped is read-only.
        /// </summary>
        public bool Flipped { get; set; }
        /// <summary>The exterior side: left of the location line, the other side when flipped.</summary>
        public XYZ Orientation
        {
            get
            {
                var d = ((Location as LocationCurve)?.Curve as Line)?.Direction ?? XYZ.BasisX;
                var n = new XYZ(d.Y, -d.X, 0);
                return Flipped ? n.Negate() : n;
            }
        }
    }

    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; set; }
        /// <summary>A style in the model file is the subcategory of its name under its category (a line style: category "Lines").</summary>
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); GraphicsStyleCategory = Category == null ? null : Category.Sub(Category, Name); }
    }

    public abstract class CurveElement : Element
    {
        /// <summary>
        /// When no allowed styles were read, GetLineStyleIds returns every GraphicsStyle in the
        /// document, not only line styles as Revit does.
        /// </summary>
        private readonly List<ElementId> _allowedStyles = new List<ElementId>();
        public Curve GeometryCurve => (Location as LocationCurve)?.Curve;
        public GraphicsStyle LineStyle { get; set; }
        /// <summary>The line styles this curve accepts.</summary>
        public ICollection<ElementId> GetLineStyleIds() =>
            _allowedStyles.Count > 0 ? _allowedStyles.ToList() : Document.Elements.OfType<GraphicsStyle>().Select(g => g.Id).ToList();
        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            _allowedStyles.AddRange(ModelXml.ParseIds((string)x.Attribute("allowedStyles")));
            LineStyle = Document.GetElement(ModelXml.Id(x, "lineStyle")) as GraphicsStyle;
        }
        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            if (_allowedStyles.Count > 0) x.SetAttributeValue("allowedStyles", ModelXml.Ids(_allowedStyles));
            ModelXml.SetId(x, "lineStyle", LineStyle?.Id);
        }
    }

    public class DetailCurve : CurveElement
    {
    }

    public class DetailLine : DetailCurve
    {
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public Reference(ElementId id) { ElementId = id; }
        public ElementId ElementId { get; }
        public ElementId LinkedElementId { get; set; } = ElementId.InvalidElementId;
        public XYZ GlobalPoint { get; set; }
        public Reference CreateLinkReference(RevitLinkInstance linkInstance) =>
            new Reference(linkInstance.Id) { LinkedElementId = ElementId, GlobalPoint = GlobalPoint };
    }

    public class ReferenceArray : List<Reference>
    {
        public int Size => Count;
        public bool IsEmpty => Count == 0;
        public void Append(Reference reference) => Add(reference);
        public Reference get_Item(int index) => this[index];
    }

    public class Dimension : Element
    {
        public Curve Curve { get; set; }
        public ReferenceArray References { get; } = new ReferenceArray();
        public View View => Document?.GetElement(OwnerViewId) as View;
    }

    public class TextNote : Element
    {
        public string Text { get; set; } = "";
        public XYZ Coord { get; set; } = XYZ.Zero;
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, ElementId typeId) =>
            document.AddElement(new TextNote { OwnerViewId = viewId, Coord = position, Text = text, TypeId = typeId, Category = Category.Of(BuiltInCategory.OST_TextNotes) });
        protected internal override void ReadXml(XElement x) { base.ReadXml(x); Text = (string)x.Attribute("text") ?? ""; Coord = ModelXml.Xyz(x, "coord", XYZ.Zero); }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); x.SetAttributeValue("text", Text); x.SetAttributeValue("coord", ModelXml.Format(Coord)); }
        public override string ToString() => $"{base.ToString()} \"{Text}\"";
    }
}
