using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;

namespace VelnoRex.Revit.SmartTags.ViewModels;

/// <summary>
/// The tagging configuration's categories to edit (tag type, offset), with the document's tag types to choose from.
/// </summary>
public class TagsConfigurationViewModel
{
    private readonly TaggingConfiguration _configuration;
    private readonly ActionExecutor _actionExecutor;

    public TagsConfigurationViewModel(Document doc, TaggingConfiguration configuration, ActionExecutor actionExecutor)
    {
        _configuration = configuration;
        _actionExecutor = actionExecutor;
        TagTypeNames = new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol))
            .Where(t => t.Category?.CategoryType == CategoryType.Annotation).Select(t => t.Name).Distinct().ToList();
    }

    public List<string> TagTypeNames { get; }

    public List<CategoryTagConfiguration> Categories => _configuration.Categories;

    /// <summary>
    /// Saves the configuration through the action executor, in the host's context.
    /// </summary>
    public void Save()
    {
        _actionExecutor.Execute(uiApp => _configuration.Save());
    }
}
