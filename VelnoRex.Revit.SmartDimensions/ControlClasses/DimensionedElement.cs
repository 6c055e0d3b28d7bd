using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartDimensions.ControlClasses;

/// <summary>
/// An element a dimension measures to, and the point on the dimension line where it is measured.
/// </summary>
public class DimensionedElement
{
    public DimensionedElement(Element element, XYZ point)
    {
        Element = element;
        Point = point;
    }

    public Element Element { get; }

    public XYZ Point { get; }
}
