/*
 * Deletes the active view's IndependentTag elements in one Delete call: all of them, or, when
 * built with isSelectedElements, only those in the current selection.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartTags.Commands;

/// <summary>
/// Deletes the active view's tags, or only the selected ones.
/// </summary>
public class DeleteTagsInView : ExternalCommandBase
{
    private readonly bool _isSelectedElements;

    public DeleteTagsInView(bool isSelectedElements)
    {
        _isSelectedElements = isSelectedElements;
    }

    protected override Result Run(UIApplication uiApp, Document doc)
    {
        doc.Delete(TagsCreator.TagsInView(uiApp.ActiveUIDocument, _isSelectedElements).Select(t => t.Id).ToList());
        return Result.Succeeded;
    }
}
