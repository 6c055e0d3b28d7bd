/*
 * Re-imports each recorded table through CommandExcel2R.Import, which runs its own transaction per
 * table; a workbook no longer on disk gets a message and is skipped, and the command still
 * succeeds.
 */
using System.IO;
using Ac.Mui;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.Excel2R.Settings;

namespace VelnoRex.Revit.Excel2R.Commands;

/// <summary>
/// Imports every table the settings record again, so the model follows the changed workbooks.
/// </summary>
public class CommandExcel2RUpdate : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var doc = uiApp.ActiveUIDocument.Document;
        // Import rewrites the settings file for each table, but this loop walks the copy loaded
        // here, so those rewrites don't disturb it.
        foreach (var table in Excel2RSettings.Load().Tables)
        {
            if (File.Exists(table.Path))
            {
                new CommandExcel2R().Import(doc, table.Path, table.Sheet);
            }
            else
            {
                TaskDialog.Show("Excel2R", Localization.GetString("messageExcel2RMissingWorkbook") + table.Path);
            }
        }

        return Result.Succeeded;
    }
}
