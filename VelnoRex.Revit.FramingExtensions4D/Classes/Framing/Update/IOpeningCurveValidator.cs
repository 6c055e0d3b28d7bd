/*
 * A contract for deciding whether a single Revit curve is valid for a frame.
 */
using AE = Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public interface IOpeningCurveValidator
    {
        bool IsCurveValidForFrame(AE.Curve c);
    }
}
