/*
 * Dialog for editing the SmartAssemblies configurations through its view model. The Add and Remove
 * buttons pass straight to the view model, and OK saves before closing with a true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;

public partial class AssembliesConfigurationWindow : Window
{
    private readonly ConfigurationsViewModel _viewModel;

    public AssembliesConfigurationWindow(ConfigurationsViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnAddClick(object sender, RoutedEventArgs e) => _viewModel.Add();

    private void OnRemoveClick(object sender, RoutedEventArgs e) => _viewModel.Remove();

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // Saving must come first, because setting DialogResult closes a window shown with
        // ShowDialog.
        _viewModel.Save();
        DialogResult = true;
    }
}
