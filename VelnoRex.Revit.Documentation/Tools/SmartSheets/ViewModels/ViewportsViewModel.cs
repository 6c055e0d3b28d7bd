/*
 * Lists the viewports on one sheet, giving each one's view name and the detail number read from
 * VIEWPORT_DETAIL_NUMBER. Apply finds each viewport again by id and sets only the detail numbers
 * that differ from the current value, all in one transaction on the sheet's document.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartSheets.ViewModels;

/// <summary>
/// The viewports of a sheet (view name, detail number) the Viewports window edits; Apply writes the detail numbers in
/// one transaction.
/// </summary>
public class ViewportsViewModel
{
    private readonly Document _doc;

    public ViewportsViewModel(ViewSheet sheet)
    {
        _doc = sheet.Document;
        Viewports = sheet.GetAllViewports().Select(id => (Viewport)_doc.GetElement(id))
            .Select(v => new ViewportItem
            {
                Id = v.Id,
                ViewName = _doc.GetElement(v.ViewId).Name,
                DetailNumber = v.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).AsString()
            })
            .ToList();
    }

    public List<ViewportItem> Viewports { get; }

    public void Apply()
    {
        using (var transaction = new Transaction(_doc, "Viewports"))
        {
            transaction.Start();
            foreach (var item in Viewports)
            {
                var detailNumber = _doc.GetElement(item.Id).get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER);
                // Comparing first leaves unchanged viewports untouched; a changed value is written
                // as a string.
                if (detailNumber.AsString() != item.DetailNumber)
                {
                    detailNumber.Set(item.DetailNumber);
                }
            }

            transaction.Commit();
        }
    }
}
