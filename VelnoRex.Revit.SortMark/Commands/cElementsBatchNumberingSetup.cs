using System;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Numbers, for each rule of a rule set in the settings, all elements of the rule's category by location.
/// </summary>
public class cElementsBatchNumberingSetup : ExternalCommandBase
{
    private string _ruleSetName = nameof(cElementsBatchNumberingSetup);

    /// <summary>
    /// Runs with the rule set of that name.
    /// </summary>
    public Result Start(UIApplication uiApp, string ruleSetName, Action setSettingsPath)
    {
        _ruleSetName = ruleSetName;
        return Start(uiApp, setSettingsPath);
    }

    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        var ruleSet = settings.RuleSets.FirstOrDefault(s => s.Name == _ruleSetName);
        foreach (var rule in ruleSet?.Rules ?? Enumerable.Empty<NumberingRule>())
        {
            var elements = new FilteredElementCollector(doc).WhereElementIsNotElementType().Where(e => e.Category?.Name == rule.Category);
            SortMarkElements.Number(elements, rule.Parameter, rule.Prefix, settings.StartNumber);
        }

        return Result.Succeeded;
    }
}
