using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Factories.Helpers;

/// <summary>
/// An element of the host model, or of a linked model together with the link instance and the transform placing it.
/// </summary>
public class ElementOrLinkedElement
{
    public ElementOrLinkedElement(Element element, RevitLinkInstance linkInstance = null)
    {
        Element = element;
        LinkInstance = linkInstance;
        Transform = linkInstance?.GetTotalTransform() ?? Transform.Identity;
    }

    public Element Element { get; }

    public RevitLinkInstance LinkInstance { get; }

    public Transform Transform { get; }

    /// <summary>
    /// The reference an annotation in a host view takes to the element.
    /// </summary>
    public Reference Reference => LinkInstance == null ? new Reference(Element) : new Reference(Element).CreateLinkReference(LinkInstance);

    /// <summary>
    /// The element's location point (a curve's middle, else its box centre) in host coordinates.
    /// </summary>
    public XYZ Location
    {
        get
        {
            switch (Element.Location)
            {
                case LocationPoint point:
                    return Transform.OfPoint(point.Point);
                case LocationCurve curve:
                    return Transform.OfPoint(curve.Curve.Evaluate(0.5, true));
                default:
                    var box = Element.get_BoundingBox(null);
                    return Transform.OfPoint((box.Min + box.Max) / 2);
            }
        }
    }
}
