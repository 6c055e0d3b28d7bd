using System.Windows;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.UI.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views;

public partial class DocumentationMenuWindow : Window
{
    private readonly DocumentationMenuViewModel _viewModel;

    public DocumentationMenuWindow(DocumentationMenuViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnTaskActionClick(object sender, RoutedEventArgs e)
    {
        ((TaskAction)((FrameworkElement)sender).DataContext).Action(_viewModel.UiApp);
    }
}
