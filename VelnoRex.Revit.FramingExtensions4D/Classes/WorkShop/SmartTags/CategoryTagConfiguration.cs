using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

/// <summary>
/// The tagging of one category: the tag type's name and the tag head's offset from the element.
/// </summary>
public class CategoryTagConfiguration
{
    public BuiltInCategory Category { get; set; }

    public string TagTypeName { get; set; } = "";

    /// <summary>
    /// The tag type of that name in the active document, found when the configuration is prepared.
    /// </summary>
    [XmlIgnore]
    public ElementId TagTypeId { get; set; } = ElementId.InvalidElementId;

    public double OffsetX { get; set; }

    public double OffsetY { get; set; }

    [XmlIgnore]
    public XYZ Offset => new XYZ(OffsetX, OffsetY, 0);
}
