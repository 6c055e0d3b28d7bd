using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.Documentation.UI.Views;

namespace VelnoRex.Revit.Documentation.Commands;

/// <summary>
/// The Documentation ribbon button: shows the menu window for the running application.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class cShowDocumentationMenu : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        using (var viewModel = new DocumentationMenuViewModel(commandData.Application))
        {
            new DocumentationMenuWindow(viewModel).ShowDialog();
        }

        return Result.Succeeded;
    }
}
