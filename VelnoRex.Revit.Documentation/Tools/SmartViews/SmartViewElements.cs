using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace VelnoRex.Revit.SmartViews;

/// <summary>
/// The elements a SmartViews view shows, recorded on the view in extensible storage as a list of their ids (one schema
/// for single-element views, another for multi-element views), and the crop box around them.
/// </summary>
public static class SmartViewElements
{
    private static readonly Guid SingleSchemaGuid = new Guid("6f2c9a4e-1d3b-4b8a-9c7e-5a0f3e2d1b61");
    private static readonly Guid MultiSchemaGuid = new Guid("b84e2f17-7c5d-4e09-a3f6-2e9d8c1a4f72");
    private const string IdsField = "ElementIds";

    /// <summary>The tool's views of that kind.</summary>
    public static List<View> Views(Document doc, bool multi) =>
        new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>().Where(v => v.GetEntity(GetSchema(multi)).IsValid()).ToList();

    public static List<ElementId> Read(View view, bool multi) =>
        (view.GetEntity(GetSchema(multi)).Get<string>(IdsField) ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => new ElementId(long.Parse(s, CultureInfo.InvariantCulture))).ToList();

    public static void Record(View view, IEnumerable<ElementId> ids, bool multi)
    {
        var entity = new Entity(GetSchema(multi));
        entity.Set(IdsField, string.Join(";", ids.Select(i => i.Value)));
        view.SetEntity(entity);
    }

    private static Schema GetSchema(bool multi)
    {
        var guid = multi ? MultiSchemaGuid : SingleSchemaGuid;
        var schema = Schema.Lookup(guid);
        if (schema != null)
        {
            return schema;
        }

        var builder = new SchemaBuilder(guid);
        builder.SetSchemaName(multi ? "SmartViewsMultiElement" : "SmartViewsSingleElement");
        builder.AddSimpleField(IdsField, typeof(string));
        return builder.Finish();
    }

    /// <summary>
    /// The elements' bounding box grown by the offset on every side, in the coordinates of the view transform given
    /// (when none, a section's own: centred on the box, up along Z, looking along +Y).
    /// </summary>
    public static BoundingBoxXYZ CropBox(ICollection<Element> elements, double offset, Transform transform = null)
    {
        var boxes = elements.Select(e => e.get_BoundingBox(null)).ToList();
        var grow = new XYZ(offset, offset, offset);
        var min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)) - grow;
        var max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z)) + grow;
        if (transform == null)
        {
            transform = Transform.Identity;
            transform.Origin = (min + max) / 2;
            transform.BasisY = XYZ.BasisZ;
            transform.BasisZ = XYZ.BasisX.CrossProduct(XYZ.BasisZ);
        }

        var inverse = transform.Inverse;
        var corners = (from x in new[] { min.X, max.X }
                       from y in new[] { min.Y, max.Y }
                       from z in new[] { min.Z, max.Z }
                       select inverse.OfPoint(new XYZ(x, y, z))).ToList();
        return new BoundingBoxXYZ
        {
            Min = new XYZ(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Min(p => p.Z)),
            Max = new XYZ(corners.Max(p => p.X), corners.Max(p => p.Y), corners.Max(p => p.Z)),
            Transform = transform,
        };
    }
}
