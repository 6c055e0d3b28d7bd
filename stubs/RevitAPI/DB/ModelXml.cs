// Revit stand-in (not Autodesk's code): reading and writing the plain XML model file.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The model file: &lt;Document title=".." guid=".."&gt; holding &lt;Element class=".." id=".." name=".." category=".."
    /// type=".." point="x,y,z" | start=".." end=".."&gt; with &lt;Parameter name value storage/&gt; children,
    /// then &lt;Selection ids="1 2"/&gt; and &lt;Pick id=".."/&gt; entries the host hands out to PickObject.
    /// </summary>
    public static class ModelXml
    {
        public static XYZ ParseXyz(string text)
        {
            var v = text.Split(',').Select(s => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            return new XYZ(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }

        public static XYZ Xyz(XElement x, string name, XYZ fallback = null) =>
            x.Attribute(name) is XAttribute a ? ParseXyz(a.Value) : fallback;

        public static double Double(XElement x, string name, double fallback = 0) =>
            x.Attribute(name) is XAttribute a ? double.Parse(a.Value, CultureInfo.InvariantCulture) : fallback;

        public static bool Bool(XElement x, string name) => (bool?)x.Attribute(name) ?? false;

        public static ElementId Id(XElement x, string name) =>
            x.Attribute(name) is XAttribute a ? new ElementId(long.Parse(a.Value)) : ElementId.InvalidElementId;

        public static void SetId(XElement x, string name, ElementId id)
        {
            if (id != null && id != ElementId.InvalidElementId) x.SetAttributeValue(name, id.Value);
        }

        public static string Format(double d) => d.ToString("0.######", CultureInfo.InvariantCulture);

        public static string Format(XYZ p) => p == null ? null : $"{Format(p.X)},{Format(p.Y)},{Format(p.Z)}";

        public static string Ids(System.Collections.Generic.IEnumerable<ElementId> ids) => string.Join(" ", ids.Select(i => i.Value));

        public static System.Collections.Generic.List<ElementId> ParseIds(string text) =>
            (text ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new ElementId(long.Parse(s))).ToList();

        internal static Type ElementClass(string name)
        {
            var t = typeof(Element).Assembly.GetTypes().FirstOrDefault(c => c.Name == name && typeof(Element).IsAssignableFrom(c));
            return t ?? throw new FormatException($"Unknown element class '{name}' in the model file.");
        }
    }
}
