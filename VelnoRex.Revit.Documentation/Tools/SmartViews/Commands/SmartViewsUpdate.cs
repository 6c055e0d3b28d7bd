using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartViews.Settings;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Re-crops the tool's single-element (multi-element when multi) views to their elements' current bounding box plus
/// the settings' offset, dropping the elements deleted from the model.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class SmartViewsUpdate(bool multi) : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var offset = SmartViewsSettings.Load().ViewOffset;
        foreach (var view in SmartViewElements.Views(doc, multi))
        {
            var elements = SmartViewElements.Read(view, multi).Select(doc.GetElement).Where(e => e != null).ToList();
            SmartViewElements.Record(view, elements.Select(e => e.Id), multi);
            if (elements.Count > 0)
            {
                view.CropBox = SmartViewElements.CropBox(elements, offset, view.CropBox.Transform);
            }
        }

        return Result.Succeeded;
    }
}
