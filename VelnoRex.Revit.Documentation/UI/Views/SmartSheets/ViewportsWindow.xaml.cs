/*
 * Dialog bound to a ViewportsViewModel. OK calls Apply and then closes with a true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartSheets.ViewModels;

namespace VelnoRex.Revit.SmartSheets.Views;

public partial class ViewportsWindow : Window
{
    private readonly ViewportsViewModel _viewModel;

    public ViewportsWindow(ViewportsViewModel viewModel)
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
