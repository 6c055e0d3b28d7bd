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
        var selection = new FilteredElementCollector(doc, uiApp.ActiveUIDocument.Selection.GetElementIds()).ToElements();
        SortMarkElements.Number(selection, settings.MarkParameter, settings.Prefix, settings.StartNumber);
        return Result.Succeeded;
    }
}
