using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartViews.Settings;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Makes a section view per selected element (one around the whole selection when multi), cropped to the elements'
/// bounding box plus the settings' offset, named the settings' prefix + the element name, recording its elements.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class SmartViewsGenerate(bool multi) : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SmartViewsSettings.Load();
        var elements = uiApp.ActiveUIDocument.Selection.GetElementIds().Select(doc.GetElement)
            .Where(e => e.get_BoundingBox(null) != null).ToList();
        var viewType = new FilteredElementCollector(doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
            .FirstOrDefault(t => t.ViewFamily == ViewFamily.Section);
        if (elements.Count == 0 || viewType == null)
        {
            TaskDialog.Show(Localization.GetString("cViewsMainView"),
                Localization.GetString(elements.Count == 0 ? "messageSelectElementsForViews" : "messageNoSectionViewType"));
            return Result.Cancelled;
        }

        // View names are unique in a project: a name already taken gets " (2)", " (3)"...
        var taken = new HashSet<string>(new FilteredElementCollector(doc).OfClass(typeof(View)).Select(v => v.Name));
        var groups = multi ? new List<List<Element>> { elements } : elements.Select(e => new List<Element> { e }).ToList();
        foreach (var group in groups)
        {
            var view = ViewSection.CreateSection(doc, viewType.Id, SmartViewElements.CropBox(group, settings.ViewOffset));
            var name = settings.NamePrefix + string.Join(", ", group.Select(e => e.Name));
            view.Name = Enumerable.Range(1, int.MaxValue).Select(i => i == 1 ? name : $"{name} ({i})").First(taken.Add);
            SmartViewElements.Record(view, group.Select(e => e.Id), multi);
        }

        return Result.Succeeded;
    }
}
