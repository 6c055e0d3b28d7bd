using Autodesk.Revit.DB;

namespace VelnoRex.Revit.DynamicLegend.ViewModels;

/// <summary>
/// An element type in the legend window's list, ticked when the legend lists it.
/// </summary>
public class LegendTypeItem
{
    public LegendTypeItem(ElementType type)
    {
        Type = type;
    }

    public ElementType Type { get; }
    public string Name => string.IsNullOrEmpty(Type.FamilyName) ? Type.Name : $"{Type.FamilyName}: {Type.Name}";
    public bool IsChecked { get; set; }
}
