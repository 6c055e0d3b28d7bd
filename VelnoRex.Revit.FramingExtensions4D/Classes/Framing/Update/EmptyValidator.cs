/*
 * Implements IOpeningCurveValidator by accepting every curve without inspecting it.
 */
using AE = Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class EmptyValidator : IOpeningCurveValidator
    {
        public bool IsCurveValidForFrame(AE.Curve c)
        {
            // The curve is never read, so even a null curve yields true.
            return true;
        }
    }
}
