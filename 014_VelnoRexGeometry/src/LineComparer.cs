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
                // Hash joins both end points' text in order, so a reversed line may hash
                // differently even if AreLinesEqual treats it as equal.
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch { }
            // Falls back to the line's own hash when reading end points throws.
            return obj.GetHashCode();
        }
    }
}
