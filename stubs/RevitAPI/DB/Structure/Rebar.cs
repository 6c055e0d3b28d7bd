// Revit stand-in (not Autodesk's code): a rebar with its host and its centerline curves (lines and arcs) kept in the model file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// In the model file: &lt;Element class="Rebar" host=".."&gt; with &lt;Curve start=".." end=".." [mid=".."]/&gt; children,
    /// a line, or an arc through mid.
    /// </summary>
    public class Rebar : Element
    {
        private readonly List<Curve> _curves = new List<Curve>();
        private ElementId _hostId = ElementId.InvalidElementId;

        public Rebar()
        {
            Category = Category.Of(BuiltInCategory.OST_Rebar);
        }

        public ElementId GetHostId() => _hostId;

        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            MultiplanarOption multiplanarOption, int barPositionIndex) => _curves.Select(c => c.Clone()).ToList();

        protected internal override void ReadXml(XElement x)
        {
            base.ReadXml(x);
            _hostId = ModelXml.Id(x, "host");
            foreach (var c in x.Elements("Curve"))
            {
                var start = ModelXml.Xyz(c, "start");
                var end = ModelXml.Xyz(c, "end");
                _curves.Add(c.Attribute("mid") == null ? Line.CreateBound(start, end) : (Curve)Arc.Create(start, end, ModelXml.Xyz(c, "mid")));
            }
        }

        protected internal override void WriteXml(XElement x)
        {
            base.WriteXml(x);
            ModelXml.SetId(x, "host", _hostId);
            foreach (var c in _curves)
                x.Add(new XElement("Curve", new XAttribute("start", ModelXml.Format(c.GetEndPoint(0))),
                    new XAttribute("end", ModelXml.Format(c.GetEndPoint(1))),
                    c is Arc ? new XAttribute("mid", ModelXml.Format(c.Evaluate(0.5, true))) : null));
        }
    }
}
