using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartSheets.Settings;

/// <summary>
/// The sheet tool's settings, kept in the SmartSheets folder; a missing file gives the defaults.
/// </summary>
public class SmartSheetsSettings
{
    public const string FileName = "SmartSheetsSettings.xml";

    /// <summary>The shared parameters Create Shared Parameters binds to sheets.</summary>
    public string[] SharedParameters { get; set; } = { "Sheet Group", "Sheet Discipline" };

    public static SmartSheetsSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(SmartSheetsSettings), FileName, true) as SmartSheetsSettings ?? new SmartSheetsSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
