using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.Documentation.UI.Views;

namespace VelnoRex.Revit.Documentation.Commands;

/// <summary>
/// The Documentation ribbon button: shows the menu window for the running application, modeless, so it stays open
/// beside the model; the menu is disposed when the window closes.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class cShowDocumentationMenu : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        var viewModel = new DocumentationMenuViewModel(commandData.Application);
        var window = new DocumentationMenuWindow(viewModel);
        window.Closed += (sender, args) => viewModel.Dispose();
        window.Show();

        return Result.Succeeded;
    }
}
