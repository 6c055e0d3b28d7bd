namespace VelnoRex.Revit.SortMark.Settings;

/// <summary>
/// Numbers every element of a category into a parameter, behind a prefix.
/// </summary>
public class NumberingRule
{
    public string Category { get; set; } = "";
    public string Parameter { get; set; } = "Mark";
    public string Prefix { get; set; } = "";
}
