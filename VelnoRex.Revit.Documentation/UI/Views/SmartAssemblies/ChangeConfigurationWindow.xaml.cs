/*
 * Dialog for choosing a configuration. OK has the view model apply the choice, then closes with a
 * true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;

public partial class ChangeConfigurationWindow : Window
{
    private readonly ConfigurationChooserViewModel _viewModel;

    public ChangeConfigurationWindow(ConfigurationChooserViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // Apply runs before DialogResult is set, because setting it closes the modal window.
        _viewModel.Apply();
        DialogResult = true;
    }
}
