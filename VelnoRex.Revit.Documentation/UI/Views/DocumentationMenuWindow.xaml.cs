using System.Windows;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.UI.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views;

public partial class DocumentationMenuWindow : Window
{
    private readonly ActionExecutor _actionExecutor;

    public DocumentationMenuWindow(DocumentationMenuViewModel viewModel)
    {
        _actionExecutor = new ActionExecutor(viewModel.UiApp);
        DataContext = viewModel;
        InitializeComponent();
    }

    /// <summary>
    /// Runs the entry's action through an external event, so it runs in the host's API context while the window stays open.
    /// </summary>
    private void OnTaskActionClick(object sender, RoutedEventArgs e)
    {
        _actionExecutor.Execute(((TaskAction)((FrameworkElement)sender).DataContext).Action);
    }
}
