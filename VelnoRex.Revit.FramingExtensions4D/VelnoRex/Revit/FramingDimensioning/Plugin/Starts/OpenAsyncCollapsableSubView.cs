using Autodesk.Revit.UI;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

namespace VelnoRex.Revit.FramingDimensioning.Plugin.Starts;

/// <summary>
/// Shows a view model in the collapsable window, modeless, so the model stays in use while it is
/// open.
/// </summary>
public class OpenAsyncCollapsableSubView
{
    public Result Start(UIApplication uiApp, AsyncMainViewModel vm)
    {
        var view = new CollapsableAsyncMainView(vm, vm.Title);
        view.Closed += (sender, args) => vm.Dispose();
        view.Show();
        return Result.Succeeded;
    }
}
