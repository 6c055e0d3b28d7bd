using Autodesk.Revit.DB;

namespace VelnoRex.Geometry
{
    public static class CurveExtensions
    {
        /// <summary>
        /// Two lines are equal when they join the same two points, in either direction.
        /// </summary>
        public static bool AreLinesEqual(this Line line, Line other)
        {
            var a0 = CurveUtils.GetEndPoint(line, 0);
            var a1 = CurveUtils.GetEndPoint(line, 1);
            var b0 = CurveUtils.GetEndPoint(other, 0);
            var b1 = CurveUtils.GetEndPoint(other, 1);
            return (a0.IsAlmostEqualTo(b0) && a1.IsAlmostEqualTo(b1)) || (a0.IsAlmostEqualTo(b1) && a1.IsAlmostEqualTo(b0));
        }
    }
}
