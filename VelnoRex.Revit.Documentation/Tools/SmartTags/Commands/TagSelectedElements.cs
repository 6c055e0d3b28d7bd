using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Factories.Helpers;

namespace VelnoRex.Revit.SmartTags.Commands;

/// <summary>
/// Tags the selected elements of the configured categories that the active view has no tag of yet.
/// </summary>
public class TagSelectedElements : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        SmartTagsInitializer.PrepareSmartTags(uiApp, false);
        var uiDoc = uiApp.ActiveUIDocument;
        var elements = uiDoc.Selection.GetElementIds().Select(id => new ElementOrLinkedElement(doc.GetElement(id)));
        TagsCreator.Create(TagsCreator.Untagged(uiDoc, elements, SmartTagsInitializer.Configuration));
        return Result.Succeeded;
    }
}
