using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartViews.Settings;

namespace VelnoRex.Revit.SmartViews.ViewModels;

/// <summary>
/// The sheet layout the Distribute Views On Sheet configuration window edits.
/// </summary>
public class DistributeViewsOnSheetConfigurationViewModel
{
    /// <summary>
    /// The menu starts the window with no settings path of its own, so the common folder Distribute reads is set here.
    /// </summary>
    public DistributeViewsOnSheetConfigurationViewModel()
    {
        new FramingSettingsPathsInjector().SetCommonToolSettings();
        Settings = SheetLayoutSettings.Load();
    }

    public SheetLayoutSettings Settings { get; }

    public void Save()
    {
        Settings.Save();
    }
}
