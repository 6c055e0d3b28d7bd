/*
 * Backs the configurations editor. It wraps every saved configuration in an
 * AssemblyConfigurationViewModel, tracks the one shown and the default, and writes them all back
 * on Save. A name edit goes straight to its wrapped configuration, but ticks only reach it when
 * Save calls Apply on each. Add and Remove change the collection in place and raise change notices
 * for Selected and Default so the window follows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// The configurations editor: the named configurations, the one shown, the default, and Save. The categories offered
/// are those of the document's elements and those the configurations already name.
/// </summary>
public class ConfigurationsViewModel : INotifyPropertyChanged
{
    private readonly SmartAssembliesSettings _settings = SmartAssembliesSettings.Load();
    private readonly List<Category> _categories;
    private AssemblyConfigurationViewModel _selected;
    private AssemblyConfigurationViewModel _default;

    public ConfigurationsViewModel(Document doc, string selectedName = null)
    {
        // Categories come from the document's model instances, without views, assemblies or
        // view-specific elements, plus every category a saved configuration names. They are
        // deduplicated by built-in category, and those the document cannot resolve to a Category
        // are dropped from the list.
        _categories = new FilteredElementCollector(doc).WhereElementIsNotElementType()
            .Where(e => e.Category != null && !(e is View) && !(e is AssemblyInstance) && !e.ViewSpecific)
            .Select(e => e.Category.BuiltInCategory)
            .Concat(_settings.Configurations.SelectMany(c => c.Categories))
            .Distinct().Select(c => Category.GetCategory(doc, c)).Where(c => c != null).ToList();
        Configurations = new ObservableCollection<AssemblyConfigurationViewModel>(
            _settings.Configurations.Select(c => new AssemblyConfigurationViewModel(c, _categories)));
        // First needs a wrapped configuration equal to the settings' Default; if there is none,
        // the constructor throws.
        _default = Configurations.First(c => c.Configuration == _settings.Default);
        // A null or unknown selectedName falls back to the default.
        _selected = Configurations.FirstOrDefault(c => c.Name == selectedName) ?? _default;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public ObservableCollection<AssemblyConfigurationViewModel> Configurations { get; }

    public AssemblyConfigurationViewModel Selected
    {
        get => _selected;
        set
        {
            _selected = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
        }
    }

    public AssemblyConfigurationViewModel Default
    {
        get => _default;
        set
        {
            _default = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Default)));
        }
    }

    /// <summary>
    /// A new configuration with every view kind, shown.
    /// </summary>
    public void Add()
    {
        // Starts at count + 1 and steps past taken names. With three configurations it tries
        // Configuration 4, and if that name is already used it takes Configuration 5.
        var n = Configurations.Count + 1;
        while (Configurations.Any(c => c.Name == "Configuration " + n))
        {
            n++;
        }

        var configuration = new AssemblyConfiguration
        {
            Name = "Configuration " + n,
            Views = Enum.GetValues(typeof(AssemblyViewKind)).Cast<AssemblyViewKind>().ToList(),
        };
        Configurations.Add(new AssemblyConfigurationViewModel(configuration, _categories));
        Selected = Configurations.Last();
    }

    /// <summary>
    /// Removes the shown configuration; the last one stays.
    /// </summary>
    public void Remove()
    {
        // At least one configuration is kept, so Selected and Default always have something to
        // point at.
        if (Configurations.Count < 2)
        {
            return;
        }

        Configurations.Remove(Selected);
        // If the removed configuration was the default, the first remaining one becomes the
        // default.
        if (!Configurations.Contains(Default))
        {
            Default = Configurations[0];
        }

        Selected = Configurations[0];
    }

    public void Save()
    {
        foreach (var configuration in Configurations)
        {
            configuration.Apply();
        }

        // The stored order is the collection's order, with added and removed entries included.
        _settings.Configurations = Configurations.Select(c => c.Configuration).ToList();
        _settings.DefaultConfiguration = Default.Name;
        _settings.Save();
    }
}
