/*
 * Numbers only the selected elements. With no selection it shows a message and returns Cancelled.
 * Otherwise the shared Number routine writes the prefix and a running number from the settings'
 * start number, ordered by X and then Y.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Numbers the selected elements by location: mark = prefix + running number.
/// </summary>
public class cSortElements : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        var ids = uiApp.ActiveUIDocument.Selection.GetElementIds();
        if (ids.Count == 0)
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageSelectElements", "Select the elements first."));
            return Result.Cancelled;
        }

        // Element types in the selection are dropped before numbering.
        var selection = new FilteredElementCollector(doc, ids).WhereElementIsNotElementType().ToElements();
        SortMarkElements.Number(selection, settings.MarkParameter, settings.Prefix, settings.StartNumber);
        return Result.Succeeded;
    }
}
