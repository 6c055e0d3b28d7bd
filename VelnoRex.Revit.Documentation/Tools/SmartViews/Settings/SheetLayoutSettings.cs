using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartViews.Settings;

/// <summary>
/// How Distribute Views On Sheet lays the viewports out, kept in the common folder; a missing file gives the defaults.
/// </summary>
public class SheetLayoutSettings
{
    public const string FileName = "SheetLayoutSettings.xml";

    /// <summary>Distance between the centres of neighbouring viewports, in sheet feet.</summary>
    public double Spacing { get; set; } = 0.5;

    /// <summary>Viewports in a row before the next row starts below.</summary>
    public int RowLength { get; set; } = 3;

    public static SheetLayoutSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(SheetLayoutSettings), FileName, true) as SheetLayoutSettings ?? new SheetLayoutSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
