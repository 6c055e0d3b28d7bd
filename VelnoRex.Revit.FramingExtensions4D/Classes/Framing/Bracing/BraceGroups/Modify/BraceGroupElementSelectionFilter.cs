/*
 * Revit selection filter that accepts an element only when the wrapped stud filter accepts it and
 * its wall frame has a bracing group segment tied to that element's UniqueId, and that rejects
 * every reference.
 */
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

using VelnoRex.Revit.FramingExtensions4D.Classes.Selection;
using VelnoRex.Revit.FramingExtensions4D.Classes.Services.Search;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify
{
    public class BraceGroupElementSelectionFilter : ISelectionFilter
    {
        private readonly ISelectionFilter _studFilter;

        public BraceGroupElementSelectionFilter(ISelectionFilter studFilter)
        {
            _studFilter = studFilter;
        }

        public bool AllowElement(Element elem)
        {
            // The stud filter runs first, so the frame lookup is only attempted for elements it
            // already accepts.
            if (_studFilter.AllowElement(elem))
            {
                try
                {
                    // Any exception from the frame lookup or segment search is swallowed, and the
                    // element then falls through to rejection.
                    var frameData = ExtractFrameRelatedDataFromElement.GetFrameFromStud(elem, null);
                    if (frameData != null && frameData.CommonWallFrameInfo != null)
                    {
                        // Проверяем, состоит ли элемент в какой-либо связке раскоса
                        var braceSegment = frameData.FindBracingGroupSegmentByBeamUid(elem.UniqueId);
                        if (braceSegment != null)
                        {
                            // Элемент является раскосом и состоит в связке
                            return true;
                        }
                    }
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// Rejecting every reference limits picking to whole elements.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
