using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartSheets.ViewModels;

/// <summary>
/// A row of the Viewports window: the placed view's name and the viewport's detail number.
/// </summary>
public class ViewportItem
{
    public ElementId Id { get; set; }
    public string ViewName { get; set; }
    public string DetailNumber { get; set; }
}
