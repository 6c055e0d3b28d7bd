/*
 * Dialog bound to a RebarImageConfigurationViewModel. OK saves through the view model, then closes
 * with a true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.SmartAssemblies.Views;

public partial class RebarImageConfigurationWindow : Window
{
    private readonly RebarImageConfigurationViewModel _viewModel;

    public RebarImageConfigurationWindow(RebarImageConfigurationViewModel viewModel)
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
