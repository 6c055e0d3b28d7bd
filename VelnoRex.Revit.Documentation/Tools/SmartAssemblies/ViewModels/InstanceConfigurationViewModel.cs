/*
 * Edits the configuration recorded on a single assembly. It wraps
 * AssemblyViews.ConfigurationOf(assembly) with an empty category list, so the window offers only
 * view kinds. Save applies the ticks and then records the result on the assembly in its own
 * transaction.
 */
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// The configuration recorded on one assembly; Save records the edited copy on it.
/// </summary>
public class InstanceConfigurationViewModel
{
    private readonly AssemblyInstance _assembly;

    public InstanceConfigurationViewModel(AssemblyInstance assembly)
    {
        _assembly = assembly;
        Configuration = new AssemblyConfigurationViewModel(AssemblyViews.ConfigurationOf(assembly), new Category[0]);
    }

    public string AssemblyName => _assembly.Name;

    public AssemblyConfigurationViewModel Configuration { get; }

    public void Save()
    {
        // Apply must run before Record, so that the ticked views are recorded rather than the ones
        // loaded.
        Configuration.Apply();
        using (var transaction = new Transaction(_assembly.Document, "Modify Configuration By Instance"))
        {
            transaction.Start();
            AssemblyViews.Record(_assembly, Configuration.Configuration);
            transaction.Commit();
        }
    }
}
