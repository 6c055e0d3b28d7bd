using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace VelnoRex.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return x.AreLinesEqual(y);
        }

        public int GetHashCode(Line obj)
        {
            try
            {
                // Hash combines both end points' text regardless of order, so a reversed line,
                // which AreLinesEqual treats as equal, hashes alike.
                return CurveUtils.GetEndPoint(obj, 0).ToString().GetHashCode() ^ CurveUtils.GetEndPoint(obj, 1).ToString().GetHashCode();
            }
            catch { }
            // Falls back to the line's own hash when reading end points throws.
            return obj.GetHashCode();
        }
    }
}
