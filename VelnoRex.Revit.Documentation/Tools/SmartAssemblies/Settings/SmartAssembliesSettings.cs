using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartAssemblies.Settings;

/// <summary>
/// The assembly configurations (one of them the default) and the template project's path, kept in the tool's
/// folder; a missing file gives one default configuration with every view kind.
/// </summary>
public class SmartAssembliesSettings
{
    public const string FileName = "SmartAssembliesSettings.xml";

    public List<AssemblyConfiguration> Configurations { get; set; } = new List<AssemblyConfiguration>();
    public string DefaultConfiguration { get; set; } = "";
    public string TemplateFilePath { get; set; } = "";

    /// <summary>
    /// The default configuration, or the first when none is marked.
    /// </summary>
    public AssemblyConfiguration Default => Find(DefaultConfiguration) ?? Configurations.First();

    public AssemblyConfiguration Find(string name)
    {
        return Configurations.FirstOrDefault(c => c.Name == name);
    }

    public static SmartAssembliesSettings Load()
    {
        var settings = ApplicationData.DeserializeXml(typeof(SmartAssembliesSettings), FileName, true) as SmartAssembliesSettings ?? new SmartAssembliesSettings();
        if (settings.Configurations.Count == 0)
        {
            settings.Configurations.Add(new AssemblyConfiguration
            {
                Name = "Default",
                Views = new List<AssemblyViewKind> { AssemblyViewKind.Orthographic3D, AssemblyViewKind.DetailSectionA, AssemblyViewKind.DetailSectionB, AssemblyViewKind.Plan },
                Categories = new List<BuiltInCategory> { BuiltInCategory.OST_StructuralFraming, BuiltInCategory.OST_StructuralColumns },
            });
            settings.DefaultConfiguration = "Default";
        }

        return settings;
    }

    public void Save()
    {
        ApplicationData.SerializeXml(this, FileName);
    }
}
