using System.Collections.Generic;
using VelnoRex.Revit.SmartViews.Settings;

namespace VelnoRex.Revit.SmartViews.ViewModels;

/// <summary>
/// The SmartViews configuration window's data: the settings as loaded, shown as the one row of the configuration
/// grid and in the detail fields, saved on OK.
/// </summary>
public class SmartViewsConfigurationViewModel
{
    public SmartViewsSettings Settings { get; } = SmartViewsSettings.Load();

    public List<SmartViewsSettings> Rows => new List<SmartViewsSettings> { Settings };

    public void Save()
    {
        Settings.Save();
    }
}
