/*
 * Dialog bound to an InstanceConfigurationViewModel. OK saves through the view model, then closes
 * with a true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;

public partial class InstanceConfigurationWindow : Window
{
    private readonly InstanceConfigurationViewModel _viewModel;

    public InstanceConfigurationWindow(InstanceConfigurationViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // Saving comes first, because setting DialogResult closes a window shown with ShowDialog.
        _viewModel.Save();
        DialogResult = true;
    }
}
