using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartViews.Settings;

/// <summary>
/// SmartViews' settings, kept in the tool's folder; a missing file gives the defaults.
/// </summary>
public class SmartViewsSettings
{
    public const string FileName = "SmartViewsSettings.xml";

    /// <summary>Space left around the elements on every side of a view's crop box (feet).</summary>
    public double ViewOffset { get; set; } = 1;
    public string NamePrefix { get; set; } = "SV-";

    public static SmartViewsSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(SmartViewsSettings), FileName, true) as SmartViewsSettings ?? new SmartViewsSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
