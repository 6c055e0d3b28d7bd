using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Revit.Documentation.UI.Views.SmartTags;
using VelnoRex.Revit.SmartTags;
using VelnoRex.Revit.SmartTags.ViewModels;

namespace VelnoRex.Revit.Documentation.Commands;

/// <summary>
/// Shows the window editing the tagging configuration the menu prepared; saving runs through the given executor.
/// </summary>
public class cTagsConfiguration : ExternalCommandBase
{
    private ActionExecutor _actionExecutor;

    public void SetActionExecutor(ActionExecutor actionExecutor)
    {
        _actionExecutor = actionExecutor;
    }

    public override Result StartExecute(UIApplication uiApp)
    {
        var viewModel = new TagsConfigurationViewModel(uiApp.ActiveUIDocument.Document, SmartTagsInitializer.Configuration, _actionExecutor);
        new TagsConfigurationWindow(viewModel).ShowDialog();
        return Result.Succeeded;
    }
}
