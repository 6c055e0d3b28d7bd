using Autodesk.Revit.DB;

namespace VelnoRex.Geometry
{
    public static class CurveUtils
    {
        /// <summary>
        /// The curve's start (0) or end (1) point.
        /// </summary>
        public static XYZ GetEndPoint(Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }
    }
}
