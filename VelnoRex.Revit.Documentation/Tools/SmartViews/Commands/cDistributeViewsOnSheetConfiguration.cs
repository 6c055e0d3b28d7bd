using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartSheets.Views;
using VelnoRex.Revit.SmartViews.ViewModels;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Shows the window editing the layout Distribute Views On Sheet uses.
/// </summary>
public class cDistributeViewsOnSheetConfiguration : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var viewModel = new DistributeViewsOnSheetConfigurationViewModel();
        return new DistributeViewsOnSheetConfigurationWindow(viewModel).ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
    }
}
