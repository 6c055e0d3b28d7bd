/*
 * Holds every SortMark setting in one XML-serialized object. Each command calls Load for a fresh
 * copy and reads the parameter names and numbering values it needs. The one-by-one marker calls
 * Save to keep LastNumbers.
 */
using System.Collections.Generic;

using VelnoRex.Utilities.AppDomainUtils;
using VelnoRex.Utilities.SerializationUtils;

namespace VelnoRex.Revit.SortMark.Settings;

/// <summary>
/// SortMark's settings, kept in the tool's folder; a missing file gives the defaults.
/// </summary>
public class SortMarkSettings
{
    public const string FileName = "SortMarkSettings.xml";

    public string MarkParameter { get; set; } = "Mark";
    public string Prefix { get; set; } = "";
    public int StartNumber { get; set; } = 1;
    public string ElevationParameter { get; set; } = "Elevation";
    public string XParameter { get; set; } = "X";
    public string YParameter { get; set; } = "Y";
    public string SwingParameter { get; set; } = "Swing Direction";
    public string FlipStateParameter { get; set; } = "Flip State";
    public string OrientationParameter { get; set; } = "Orientation";
    public string ImagesFolder { get; set; } = "";
    public bool AutoSortGrids { get; set; }
    public List<NumberingRuleSet> RuleSets { get; set; } = new List<NumberingRuleSet>();
    /// <summary>
    /// Holds the last number given for each group key. It is kept between runs so the one-by-one
    /// marker continues where it stopped.
    /// </summary>
    public SerializableDictionary<string, int> LastNumbers { get; set; } = new SerializableDictionary<string, int>();

    public static SortMarkSettings Load()
    {
        // A read that yields no SortMarkSettings falls back to the defaults above.
        return ApplicationData.DeserializeXml(typeof(SortMarkSettings), FileName, true) as SortMarkSettings ?? new SortMarkSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
