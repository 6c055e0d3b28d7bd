using System.Collections.Generic;
using System.Linq;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;

/// <summary>
/// The framing-dimensioning settings: the configurations and the name of the selected one, kept in
/// the tool's folder.
/// </summary>
public class DimensionConfigurations
{
    public const string FileName = "DimensionConfigurations.xml";

    public List<DimensionConfiguration> Configurations { get; set; } = new List<DimensionConfiguration>();

    public string SelectedConfigurationName { get; set; }

    /// <summary>
    /// Reads the settings from the tool's folder; without a file there is one configuration, "Default".
    /// </summary>
    public static DimensionConfigurations Load()
    {
        return ApplicationData.DeserializeXml(typeof(DimensionConfigurations), FileName) as DimensionConfigurations
               ?? new DimensionConfigurations { Configurations = { new DimensionConfiguration { Name = "Default" } } };
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }

    /// <summary>
    /// The configuration named as selected, else the first one.
    /// </summary>
    public DimensionConfiguration GetSelectedConfiguration()
    {
        return Configurations.FirstOrDefault(c => c.Name == SelectedConfigurationName) ?? Configurations.FirstOrDefault();
    }
}
