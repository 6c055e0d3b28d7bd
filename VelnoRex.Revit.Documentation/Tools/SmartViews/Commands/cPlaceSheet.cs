using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartViews.Settings;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Places the selected views on the active sheet, or on a new sheet when the active view is no sheet, in rows after
/// the viewports already there. Views already on a sheet are skipped and named in a message.
/// </summary>
public class cPlaceSheet : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var uiDoc = uiApp.ActiveUIDocument;
        var views = uiDoc.Selection.GetElementIds().Select(doc.GetElement).OfType<View>().Where(v => !(v is ViewSheet)).ToList();
        if (views.Count == 0)
        {
            TaskDialog.Show(Localization.GetString("DistributeViewsOnSheet"), Localization.GetString("messageSelectViews"));
            return Result.Cancelled;
        }

        var settings = SheetLayoutSettings.Load();
        var rowLength = Math.Max(1, settings.RowLength);
        var sheet = uiDoc.ActiveView as ViewSheet ?? ViewSheet.Create(doc, ElementId.InvalidElementId);
        var index = sheet.GetAllViewports().Count;
        var skipped = new List<string>();
        foreach (var view in views)
        {
            if (!Viewport.CanAddViewToSheet(doc, sheet.Id, view.Id))
            {
                skipped.Add(view.Name);
                continue;
            }

            var centre = new XYZ(index % rowLength * settings.Spacing, -(index / rowLength) * settings.Spacing, 0);
            Viewport.Create(doc, sheet.Id, view.Id, centre);
            index++;
        }

        if (skipped.Count > 0)
        {
            TaskDialog.Show(Localization.GetString("DistributeViewsOnSheet"), Localization.GetString("messageViewsOnSheetSkipped") + string.Join(", ", skipped));
        }

        return Result.Succeeded;
    }
}
