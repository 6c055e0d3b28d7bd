using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Excel2R.Settings;
using Forms = System.Windows.Forms;

namespace VelnoRex.Revit.Excel2R.Commands;

/// <summary>
/// Imports a workbook chosen in a file dialog: on its worksheet row 1 names the parameters, and column 1 holds the key
/// matched against the elements' mark. The table is recorded in the settings so that it can be imported again.
/// </summary>
public class CommandExcel2R : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        using var dialog = new Forms.OpenFileDialog { Filter = "Excel (*.xlsx)|*.xlsx" };
        return dialog.ShowDialog() == Forms.DialogResult.OK
            ? Import(uiApp.ActiveUIDocument.Document, dialog.FileName)
            : Result.Cancelled;
    }

    /// <summary>
    /// Writes the values of the worksheet (the first when none is named) to the elements whose mark is the row's key,
    /// in one transaction; keys no element has are reported and skipped.
    /// </summary>
    public Result Import(Document doc, string path, string sheet = null)
    {
        using var workbook = new XLWorkbook(path);
        var worksheet = string.IsNullOrEmpty(sheet) ? workbook.Worksheet(1) : workbook.Worksheet(sheet);
        var lastRow = worksheet.LastRowUsed()?.RowNumber() ?? 0;
        var lastColumn = worksheet.LastColumnUsed()?.ColumnNumber() ?? 0;
        var names = Enumerable.Range(2, Math.Max(0, lastColumn - 1)).Select(c => worksheet.Cell(1, c).GetString()).ToArray();
        var byMark = new FilteredElementCollector(doc).WhereElementIsNotElementType()
            .Where(e => !string.IsNullOrEmpty(Mark(e)))
            .ToLookup(Mark);
        var unknown = new List<string>();
        using (var transaction = new Transaction(doc, GetType().Name))
        {
            transaction.Start();
            for (var r = 2; r <= lastRow; r++)
            {
                var key = worksheet.Cell(r, 1).GetString();
                if (key == "")
                {
                    continue;
                }

                if (!byMark.Contains(key))
                {
                    unknown.Add(key);
                    continue;
                }

                foreach (var element in byMark[key])
                {
                    for (var c = 0; c < names.Length; c++)
                    {
                        SetValue(element.LookupParameter(names[c]), worksheet.Cell(r, c + 2));
                    }
                }
            }

            transaction.Commit();
        }

        var settings = Excel2RSettings.Load();
        settings.Tables.RemoveAll(t => string.Equals(t.Path, path, StringComparison.OrdinalIgnoreCase));
        settings.Tables.Add(new Excel2RTable { Path = path, Sheet = worksheet.Name, Parameters = names });
        settings.Save();
        if (unknown.Count > 0)
        {
            TaskDialog.Show("Excel2R", Localization.GetString("messageExcel2RUnknownKeys") + string.Join(", ", unknown));
        }

        return Result.Succeeded;
    }

    private static string Mark(Element element) => element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString();

    private static void SetValue(Parameter parameter, IXLCell cell)
    {
        if (parameter == null || cell.IsEmpty())
        {
            return;
        }

        switch (parameter.StorageType)
        {
            case StorageType.String:
                parameter.Set(cell.GetString());
                break;
            case StorageType.Double when cell.TryGetValue(out double d):
                parameter.Set(d);
                break;
            case StorageType.Integer when cell.TryGetValue(out int i):
                parameter.Set(i);
                break;
        }
    }
}
