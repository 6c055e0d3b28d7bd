// Revit stand-in (not Autodesk's code): the element base class, locations and the element types the model file holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element : IDisposable
    {
        private readonly List<Parameter> _parameters = new List<Parameter>();
        private string _name = "";
        private Location _location;

        public Element() { }

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        /// <summary>
        /// In Revit the GUID before the dash can differ between elements of one document; here
        /// every element uses its document's guid.
        /// </summary>
        public string UniqueId => Document == null ? "" : $"{Document.Guid}-{Id.Value:x8}";
        public Document Document { get; internal set; }
        public bool IsValidObject => Document != null && Document.Contains(this);
        /// <summary>
        /// Revit makes Category, OwnerViewId, LevelId and AssemblyInstanceId read-only; here they
        /// can be set, with no transaction check and no change record.
        /// </summary>
        public Category Category { get; set; }
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public bool ViewSpecific => OwnerViewId != ElementId.InvalidElementId;
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public bool Pinned { get; set; }
        public ElementId AssemblyInstanceId { get; set; } = ElementId.InvalidElementId;
        /// <summary>The stand-in's record of the element's type (GetTypeId returns it).</summary>
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public virtual string Name
        {
            get => _name;
            // Setting the name needs no open transaction here, where Revit throws outside one.
            set { _name = value; Touch(); }
        }

        public virtual Location Location
        {
            get => _location;
            set { _location = value; if (value != null) value.Owner = this; Touch(); }
        }

        public ParameterSet Parameters { get { var s = new ParameterSet(); s.AddRange(_parameters); return s; } }
        public Parameter LookupParameter(string name) => _parameters.FirstOrDefault(p => p.Definition.Name == name);
        public IList<Parameter> GetParameters(string name) => _parameters.Where(p => p.Definition.Name == name).ToList();
        /// <summary>
        /// Built-in parameters are found here by display name, so one exists only if the element
        /// carries a parameter of that name; Revit matches them by id, not name.
        /// </summary>
        public Parameter get_Parameter(BuiltInParameter parameter) => LookupParameter(BuiltInParameterName(parameter));

        /// <summary>Adds a parameter to this element (the stand-in's counterpart of binding or family parameters); not Revit API.</summary>
        internal Parameter AddParameter(string name, StorageType storageType, object value = null)
        {
            var p = LookupParameter(name);
            if (p != null) return p;
            p = new Parameter(this, name, storageType, value);
            _parameters.Add(p);
            return p;
        }

        public virtual ElementId GetTypeId() => TypeId;
        public bool IsHidden(View view) => view.HiddenElementIds.Contains(Id);

        public virtual BoundingBoxXYZ get_BoundingBox(View view)
        {
            if (StoredBoundingBox != null) return new BoundingBoxXYZ { Min = StoredBoundingBox.Min, Max = StoredBoundingBox.Max };
            // Revit takes the box from the element's geometry and the view; this stub ignores the
            // view and builds it from the location: point (10,0,0) gives (9.5,-0.5,-0.5) to
            // (10.5,0.5,0.5), and a curve's box spans its tessellated points with the top raised
            // by 1.
            switch (Location)
            {
                case LocationPoint lp:
                    var h = new XYZ(0.5, 0.5, 0.5);
                    return new BoundingBoxXYZ { Min = lp.Point - h, Max = lp.Point + h };
                case LocationCurve lc:
                    var pts = lc.Curve.Tessellate();
                    return new BoundingBoxXYZ
                    {
                        Min = new XYZ(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)),
                        Max = new XYZ(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z) + 1),
                    };
            }
            return null;
        }

        /// <summary>A box the model file gives the element (min and max), used where it has no location.</summary>
        public BoundingBoxXYZ StoredBoundingBox { get; set; }

        /// <summary>
        /// This does nothing here; in Revit, disposing releases the element's native object.
        /// </summary>
        public void Dispose() { }

        public static ChangeType GetChangeTypeAny() => ChangeType.Any;
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Addition;
        public static ChangeType GetChangeTypeGeometry() => ChangeType.Geometry;

        internal void Touch() => Document?.MarkModified(this);
        internal virtual void OnParameterChanged(Parameter p) => Touch();

        internal static string BuiltInParameterName(BuiltInParameter parameter) => parameter switch
        {
            BuiltInParameter.ALL_MODEL_MARK => "Mark",
            BuiltInParameter.ALL_MODEL_TYPE_NAME => "Type Name",
            BuiltInParameter.ALL_MODEL_FAMILY_NAME => "Family Name",
            BuiltInParameter.ELEM_TYPE_PARAM => "Type",
            BuiltInParameter.VIEW_NAME => "View Name",
            BuiltInParameter.SHEET_NUMBER => "Sheet Number",
            BuiltInParameter.SHEET_NAME => "Sheet Name",
            BuiltInParameter.VIEWPORT_DETAIL_NUMBER => "Detail Number",
            BuiltInParameter.VIEWER_DETAIL_NUMBER => "Detail Number",
            BuiltInParameter.VIEW_DESCRIPTION => "Title on Sheet",
            BuiltInParameter.DATUM_TEXT => "Name",
            BuiltInParameter.WALL_ATTR_WIDTH_PARAM => "Width",
            _ => parameter.ToString(),
        };

        /// <summary>Reads the element's own data from the model file; subclasses read theirs after calling this.</summary>
        protected internal virtual void ReadXml(XElement x)
        {
            _name = (string)x.Attribute("name") ?? "";
            Category = Category.Of((string)x.Attribute("category")) ?? Category;
            TypeId = ModelXml.Id(x, "type");
            OwnerViewId = ModelXml.Id(x, "ownerView");
            LevelId = ModelXml.Id(x, "level");
            AssemblyInstanceId = ModelXml.Id(x, "assembly");
            if (x.Attribute("point") != null)
                _location = new LocationPoint(ModelXml.Xyz(x, "point"), ModelXml.Double(x, "rotation")) { Owner = this };
            else if (x.Attribute("start") != null)
                _location = new LocationCurve(Line.CreateBound(ModelXml.Xyz(x, "start"), ModelXml.Xyz(x, "end"))) { Owner = this };
            if (x.Attribute("min") != null)
                StoredBoundingBox = new BoundingBoxXYZ { Min = ModelXml.Xyz(x, "min"), Max = ModelXml.Xyz(x, "max") };
            foreach (var p in x.Elements("Parameter"))
            {
                var type = (StorageType)Enum.Parse(typeof(StorageType), (string)p.Attribute("storage") ?? "String");
                var value = (string)p.Attribute("value");
                AddParameter((string)p.Attribute("name"), type, value == null ? null : Parameter.Parse(type, value));
            }
            ReadEntities(x);
        }

        /// <summary>Writes the element in the model file's form.</summary>
        protected internal virtual void WriteXml(XElement x)
        {
            x.SetAttributeValue("name", _name);
            x.SetAttributeValue("category", Category?.Name);
            ModelXml.SetId(x, "type", TypeId);
            ModelXml.SetId(x, "ownerView", OwnerViewId);
            ModelXml.SetId(x, "level", LevelId);
            ModelXml.SetId(x, "assembly", AssemblyInstanceId);
            switch (_location)
            {
                case LocationPoint lp:
                    x.SetAttributeValue("point", ModelXml.Format(lp.Point));
                    if (lp.Rotation != 0) x.SetAttributeValue("rotation", ModelXml.Format(lp.Rotation));
                    break;
                case LocationCurve lc:
                    x.SetAttributeValue("start", ModelXml.Format(lc.Curve.GetEndPoint(0)));
                    x.SetAttributeValue("end", ModelXml.Format(lc.Curve.GetEndPoint(1)));
                    break;
            }
            if (StoredBoundingBox != null)
            {
                x.SetAttributeValue("min", ModelXml.Format(StoredBoundingBox.Min));
                x.SetAttributeValue("max", ModelXml.Format(StoredBoundingBox.Max));
            }
            foreach (var p in _parameters)
                x.Add(new XElement("Parameter", new XAttribute("name", p.Definition.Name),
                    p.StorageType == StorageType.String ? null : new XAttribute("storage", p.StorageType),
                    p.Format() == null ? null : new XAttribute("value", p.Format())));
            WriteEntities(x);
        }

        public override string ToString() => $"{GetType().Name} {Id} '{Name}'";
    }

    /// <summary>
    /// In Revit, ChangeType is a class reached only through Element's GetChangeType methods; here
    /// it is a plain enum.
    /// </summary>
    public enum ChangeType { Any, Addition, Deletion, Geometry, Parameter }

    public abstract class Location
    {
        public Element Owner { get; internal set; }
        public bool Move(XYZ translation)
        {
            Owner?.Document?.CheckModifiable();
            Translate(translation);
            Owner?.Touch();
            return true;
        }
        public bool Rotate(Line axis, double angle)
        {
            Owner?.Document?.CheckModifiable();
            RotateAbout(axis, angle);
            Owner?.Touch();
            return true;
        }
        internal abstract void Translate(XYZ translation);
        internal abstract void RotateAbout(Line axis, double angle);
    }

    public class LocationPoint : Location
    {
        private XYZ _point;
        public LocationPoint(XYZ point, double rotation = 0) { _point = point; Rotation = rotation; }
        /// <summary>
        /// Setting Point or Curve here checks for no open transaction, unlike Revit.
        /// </summary>
        public XYZ Point { get => _point; set { _point = value; Owner?.Touch(); } }
        public double Rotation { get; private set; }
        internal override void Translate(XYZ t) => _point = _point + t;
        internal override void RotateAbout(Line axis, double angle)
        {
            _point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(_point);
            Rotation += angle;
        }
    }

    public class LocationCurve : Location
    {
        private Curve _curve;
        public LocationCurve(Curve curve) { _curve = curve; }
        public Curve Curve { get => _curve; set { _curve = value; Owner?.Touch(); } }
        internal override void Translate(XYZ t) => _curve = _curve.CreateTransformed(Transform.CreateTranslation(t));
        internal override void RotateAbout(Line axis, double angle) =>
            _curve = _curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
    }
}
