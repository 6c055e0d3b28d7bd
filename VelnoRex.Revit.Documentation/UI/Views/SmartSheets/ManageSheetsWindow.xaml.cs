/*
 * Dialog bound to a ManageSheetsViewModel. OK calls Apply, then sets DialogResult to true.
 */
using System.Windows;
using VelnoRex.Revit.SmartSheets.ViewModels;

namespace VelnoRex.Revit.SmartSheets.Views;

public partial class ManageSheetsWindow : Window
{
    private readonly ManageSheetsViewModel _viewModel;

    public ManageSheetsWindow(ManageSheetsViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // Apply must run before DialogResult is set, because setting it closes the modal window.
        _viewModel.Apply();
        DialogResult = true;
    }
}
