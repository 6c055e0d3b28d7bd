using System.Collections.Generic;

namespace VelnoRex.Revit.DynamicLegend.Settings;

/// <summary>
/// A legend the tool made (its view's unique id) and the element types it lists, in order.
/// </summary>
public class LegendRecord
{
    public string ViewUniqueId { get; set; } = "";
    public List<string> TypeUniqueIds { get; set; } = new List<string>();
}
