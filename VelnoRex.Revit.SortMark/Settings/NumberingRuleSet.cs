using System.Collections.Generic;

namespace VelnoRex.Revit.SortMark.Settings;

/// <summary>
/// A named set of batch numbering rules.
/// </summary>
public class NumberingRuleSet
{
    public string Name { get; set; } = "";
    public List<NumberingRule> Rules { get; set; } = new List<NumberingRule>();
}
