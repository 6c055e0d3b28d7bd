using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

/// <summary>
/// How SmartTags tags: per category the tag type and the tag's offset from the element, and the links whose elements
/// are tagged too. Kept in the tool's folder; a missing file gives the defaults.
/// </summary>
public class TaggingConfiguration
{
    public const string FileName = "TaggingConfiguration.xml";

    public List<CategoryTagConfiguration> Categories { get; set; } = new List<CategoryTagConfiguration>();

    /// <summary>
    /// The names of the link instances whose elements are tagged; null (never chosen) means every loaded link.
    /// </summary>
    public string[] ActiveLinkedFiles { get; set; }

    public CategoryTagConfiguration For(Category category)
    {
        return Categories.FirstOrDefault(c => c.Category == category?.BuiltInCategory);
    }

    public bool IsActive(RevitLinkInstance link)
    {
        return ActiveLinkedFiles == null || ActiveLinkedFiles.Contains(link.Name);
    }

    public static TaggingConfiguration Load()
    {
        return ApplicationData.DeserializeXml(typeof(TaggingConfiguration), FileName, true) as TaggingConfiguration ?? new TaggingConfiguration
        {
            Categories =
            {
                new CategoryTagConfiguration { Category = BuiltInCategory.OST_Doors, TagTypeName = "Door Tag", OffsetY = 1 },
                new CategoryTagConfiguration { Category = BuiltInCategory.OST_Windows, TagTypeName = "Window Tag", OffsetY = 1 },
            },
        };
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
