using System.Collections.ObjectModel;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;

/// <summary>
/// One named framing-dimensioning configuration: what is measured and how the dimensions are laid out.
/// </summary>
public class DimensionConfiguration
{
    public string Name { get; set; }

    public bool MeasureGlobalGeometry { get; set; }

    public double GlobalGeometryOffset { get; set; }

    public bool MeasureDetails { get; set; }

    public bool MeasureDetailsInSections { get; set; }

    public bool MeasureNearDetails { get; set; }

    public double NearDetailsDistance { get; set; }

    public bool MeasureCuts { get; set; }

    public bool GroupDimensions { get; set; }

    public bool SplitDimensions { get; set; }

    /// <summary>
    /// The kinds of detail to measure, in the order the dimensions take them.
    /// </summary>
    public ObservableCollection<string> OrderedMeasureDetails { get; set; } = new ObservableCollection<string>();
}
