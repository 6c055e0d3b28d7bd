using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartAssemblies.Settings;

/// <summary>
/// The rebar images' settings, kept in the SmartAssemblies folder; a missing file gives the defaults.
/// </summary>
public class RebarImageSettings
{
    public const string FileName = "RebarImageSettings.xml";

    /// <summary>Where the images go; empty means an Images folder beside the model.</summary>
    public string ImagesFolder { get; set; } = "";
    /// <summary>Width and height of an image, in pixels.</summary>
    public int ImageSize { get; set; } = 256;
    /// <summary>Width of the drawn bar, in pixels.</summary>
    public float LineWidth { get; set; } = 3;
    /// <summary>The rebar parameter that gets the image's file name.</summary>
    public string ImageParameter { get; set; } = "Image";

    public static RebarImageSettings Load()
    {
        return ApplicationData.DeserializeXml(typeof(RebarImageSettings), FileName, true) as RebarImageSettings ?? new RebarImageSettings();
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
