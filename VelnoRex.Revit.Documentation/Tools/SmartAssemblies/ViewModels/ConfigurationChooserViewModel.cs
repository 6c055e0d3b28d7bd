/*
 * Lets the user pick one saved configuration name for a set of assemblies and applies it. Settings
 * load once; Names keeps their stored order and Selected starts at the default's name. Apply looks
 * up the chosen name, then, in one transaction, records it on each assembly and recreates its
 * views.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// Chooses a named configuration for the assemblies; Apply records it on them and recreates their views.
/// </summary>
public class ConfigurationChooserViewModel
{
    private readonly SmartAssembliesSettings _settings = SmartAssembliesSettings.Load();
    private readonly List<AssemblyInstance> _assemblies;

    public ConfigurationChooserViewModel(List<AssemblyInstance> assemblies)
    {
        _assemblies = assemblies;
        Names = _settings.Configurations.Select(c => c.Name).ToList();
        Selected = _settings.Default.Name;
    }

    public List<string> Names { get; }
    public string Selected { get; set; }

    public void Apply()
    {
        var configuration = _settings.Find(Selected);
        // The transaction runs on the first assembly's document, so the list needs at least one
        // assembly, and all of them must belong to that document.
        using (var transaction = new Transaction(_assemblies[0].Document, "Change Configuration"))
        {
            transaction.Start();
            foreach (var assembly in _assemblies)
            {
                AssemblyViews.Record(assembly, configuration);
                AssemblyViews.Create(assembly);
            }

            transaction.Commit();
        }
    }
}
