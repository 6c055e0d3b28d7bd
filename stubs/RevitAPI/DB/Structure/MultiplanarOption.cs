// Revit stand-in (not Autodesk's code): which curves of a multiplanar rebar GetCenterlineCurves returns.
namespace Autodesk.Revit.DB.Structure
{
    public enum MultiplanarOption
    {
        IncludeOnlyPlanarCurves,
        IncludeAllMultiplanarCurves,
    }
}
