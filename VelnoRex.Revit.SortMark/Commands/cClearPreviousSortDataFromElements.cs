/*
 * Empties the mark parameter named in the settings. This applies to the selected non-type
 * elements, or to every non-type element in the document when nothing is selected.
 */
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Clears the mark of the selected elements, or of all elements when nothing is selected.
/// </summary>
public class cClearPreviousSortDataFromElements : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        var ids = uiApp.ActiveUIDocument.Selection.GetElementIds();
        // Passing the ids to the collector limits it to the selection.
        var elements = ids.Count > 0
            ? new FilteredElementCollector(doc, ids).WhereElementIsNotElementType()
            : new FilteredElementCollector(doc).WhereElementIsNotElementType();
        // Elements without a parameter of that name are skipped.
        foreach (var parameter in elements.Select(e => e.LookupParameter(settings.MarkParameter)).Where(p => p != null))
        {
            parameter.Set("");
        }

        return Result.Succeeded;
    }
}
