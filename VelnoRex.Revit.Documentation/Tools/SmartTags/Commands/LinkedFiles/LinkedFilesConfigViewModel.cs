using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

namespace VelnoRex.Revit.SmartTags.Commands.LinkedFiles;

/// <summary>
/// The loaded links, each ticked when tagging uses it; Save keeps the ticked ones in the tagging configuration.
/// </summary>
public class LinkedFilesConfigViewModel
{
    private readonly TaggingConfiguration _configuration;

    public LinkedFilesConfigViewModel(Document doc, TaggingConfiguration configuration)
    {
        _configuration = configuration;
        Links = LinkedFilesConfig.GetValidLinkedDocumentInstances(doc)
            .Select(l => new LinkedFileItem { Name = l.Name, IsActive = configuration.IsActive(l) }).ToList();
    }

    public List<LinkedFileItem> Links { get; }

    public void Save()
    {
        _configuration.ActiveLinkedFiles = Links.Where(l => l.IsActive).Select(l => l.Name).ToArray();
        _configuration.Save();
    }
}
