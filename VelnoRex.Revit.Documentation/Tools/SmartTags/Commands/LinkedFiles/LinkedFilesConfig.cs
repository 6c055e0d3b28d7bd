using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.Documentation.UI.Views.SmartTags;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

namespace VelnoRex.Revit.SmartTags.Commands.LinkedFiles;

/// <summary>
/// The links tagging can use, and the window choosing them.
/// </summary>
public class LinkedFilesConfig
{
    /// <summary>
    /// The document's link instances whose linked document is loaded.
    /// </summary>
    public static List<RevitLinkInstance> GetValidLinkedDocumentInstances(Document doc)
    {
        return new FilteredElementCollector(doc).OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>()
            .Where(l => l.GetLinkDocument() != null).ToList();
    }

    public void ShowDialog(Document doc)
    {
        new LinkedFilesConfigWindow(new LinkedFilesConfigViewModel(doc, TaggingConfiguration.Load())).ShowDialog();
    }
}
