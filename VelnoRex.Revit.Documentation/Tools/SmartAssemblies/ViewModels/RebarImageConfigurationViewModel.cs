using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// The rebar image settings the configuration window edits: image size and line width.
/// </summary>
public class RebarImageConfigurationViewModel
{
    private readonly RebarImageSettings _settings;

    /// <summary>
    /// The menu starts the window with no settings path of its own, so the SmartAssemblies folder is set here.
    /// </summary>
    public RebarImageConfigurationViewModel()
    {
        new FramingSettingsPathsInjector().SetSmartAssembliesToolSettingsPath();
        _settings = RebarImageSettings.Load();
        ImageSize = _settings.ImageSize;
        LineWidth = _settings.LineWidth;
    }

    public int ImageSize { get; set; }

    public float LineWidth { get; set; }

    public void Save()
    {
        _settings.ImageSize = ImageSize;
        _settings.LineWidth = LineWidth;
        _settings.Save();
    }
}
