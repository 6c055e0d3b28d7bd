/*
 * Describes a plane by a normal vector and an origin point on it, both Revit XYZ values,
 * replaceable through setters.
 */
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update;

public class PlannarFaceData(XYZ normal, XYZ origin)
{
    private Transform _t;

    private XYZ _normal = normal;
    public XYZ Normal { get => _normal; set => _normal = value; }

    private XYZ _origin = origin;
    public XYZ Origin { get => _origin; set => _origin = value; }
}
