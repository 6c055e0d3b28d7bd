/*
 * Pairs a Revit line with a reference, holding its own cloned copy of the line.
 */
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies.ALBEZO.Rebars;

public class LineAndReference
{
    public Line L;
    public Reference R;

    public LineAndReference(Line line, Reference reference)
    {
        L = line;
        R = reference;
        if (line != null)
            try
            {
                // If cloning throws, L keeps the caller's line assigned above.
                L = line.Clone() as Line;
            }
            catch
            {
                // ignored
            }
    }
}
