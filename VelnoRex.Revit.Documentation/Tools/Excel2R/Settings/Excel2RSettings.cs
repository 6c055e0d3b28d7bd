using System.Collections.Generic;

using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.Excel2R.Settings;

/// <summary>
/// Excel2R's settings, kept in the SmartSheets folder: the imported tables; a missing file gives none.
/// </summary>
public class Excel2RSettings
{
    public const string FileName = "Excel2RSettings.xml";

    public List<Excel2RTable> Tables { get; set; } = new List<Excel2RTable>();

    public static Excel2RSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(Excel2RSettings), FileName, true) as Excel2RSettings ?? new Excel2RSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
