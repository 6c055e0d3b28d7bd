/*
 * Pairs two plane descriptions as Side1 and Side2, taken from the constructor and replaceable
 * through their setters.
 */
namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update;

public class TwoBoundingPlanesOfElement(PlannarFaceData pfd1, PlannarFaceData pfd2)
{
    private PlannarFaceData _side1 = pfd1;
    public PlannarFaceData Side1 { get => _side1; set => _side1 = value; }

    private PlannarFaceData _side2 = pfd2;
    public PlannarFaceData Side2 { get => _side2; set => _side2 = value; }
}
