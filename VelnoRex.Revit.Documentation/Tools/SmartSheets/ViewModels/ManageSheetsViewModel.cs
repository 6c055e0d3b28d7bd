/*
 * Loads every sheet of the document into SheetItem rows that the window edits in place. Apply
 * looks each sheet up again by its stored id and writes back its number and name, all inside one
 * transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartSheets.ViewModels;

/// <summary>
/// The document's sheets (number and name) the Manage Sheets window edits; Apply writes the edits in one transaction.
/// </summary>
public class ManageSheetsViewModel
{
    private readonly Document _doc;

    public ManageSheetsViewModel(Document doc)
    {
        _doc = doc;
        // Sorting compares the numbers as strings, so A10 comes before A2.
        Sheets = new FilteredElementCollector(doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
            .OrderBy(s => s.SheetNumber)
            .Select(s => new SheetItem { Id = s.Id, Number = s.SheetNumber, Name = s.Name })
            .ToList();
    }

    public List<SheetItem> Sheets { get; }

    public void Apply()
    {
        using (var transaction = new Transaction(_doc, "Manage Sheets"))
        {
            transaction.Start();
            foreach (var item in Sheets)
            {
                var sheet = (ViewSheet)_doc.GetElement(item.Id);
                // Unchanged values are skipped, so rows the user left alone are not set again.
                if (sheet.SheetNumber != item.Number)
                {
                    sheet.SheetNumber = item.Number;
                }

                if (sheet.Name != item.Name)
                {
                    sheet.Name = item.Name;
                }
            }

            transaction.Commit();
        }
    }
}
