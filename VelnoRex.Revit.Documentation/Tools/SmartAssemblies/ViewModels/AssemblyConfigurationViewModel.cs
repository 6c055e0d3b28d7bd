using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// One configuration in a window: its name, every view kind and the given categories, ticked as it has them.
/// </summary>
public class AssemblyConfigurationViewModel
{
    public AssemblyConfigurationViewModel(AssemblyConfiguration configuration, IEnumerable<Category> categories)
    {
        Configuration = configuration;
        Views = Enum.GetValues(typeof(AssemblyViewKind)).Cast<AssemblyViewKind>()
            .Select(k => new CheckItem<AssemblyViewKind>(k, AssemblyViews.ViewName(k), configuration.Views.Contains(k))).ToList();
        Categories = categories
            .Select(c => new CheckItem<BuiltInCategory>(c.BuiltInCategory, c.Name, configuration.Categories.Contains(c.BuiltInCategory))).ToList();
    }

    public AssemblyConfiguration Configuration { get; }

    public string Name
    {
        get => Configuration.Name;
        set => Configuration.Name = value;
    }

    public List<CheckItem<AssemblyViewKind>> Views { get; }
    public List<CheckItem<BuiltInCategory>> Categories { get; }

    /// <summary>
    /// Writes the ticked views and categories to the configuration.
    /// </summary>
    public void Apply()
    {
        Configuration.Views = Views.Where(v => v.IsChecked).Select(v => v.Value).ToList();
        Configuration.Categories = Categories.Where(c => c.IsChecked).Select(c => c.Value).ToList();
    }
}
