using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartSheets.ViewModels;

/// <summary>
/// A row of the Manage Sheets window.
/// </summary>
public class SheetItem
{
    public ElementId Id { get; set; }
    public string Number { get; set; }
    public string Name { get; set; }
}
