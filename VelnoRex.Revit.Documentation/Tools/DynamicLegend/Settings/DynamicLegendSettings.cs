using System.Collections.Generic;

using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.DynamicLegend.Settings;

/// <summary>
/// DynamicLegend's settings, kept in the SmartSheets folder: the type parameters a legend row shows after the type
/// name, and the legends made so far; a missing file gives the defaults.
/// </summary>
public class DynamicLegendSettings
{
    public const string FileName = "DynamicLegendSettings.xml";

    public string[] Parameters { get; set; } = { "Type Mark", "Description" };
    public List<LegendRecord> Legends { get; set; } = new List<LegendRecord>();

    public static DynamicLegendSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(DynamicLegendSettings), FileName, true) as DynamicLegendSettings ?? new DynamicLegendSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
