/*
 * Window for editing the linked-files configuration. Save writes the configuration through the
 * view model and then closes the window.
 */
using System.Windows;
using VelnoRex.Revit.SmartTags.Commands.LinkedFiles;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartTags;

public partial class LinkedFilesConfigWindow : Window
{
    private readonly LinkedFilesConfigViewModel _viewModel;

    public LinkedFilesConfigWindow(LinkedFilesConfigViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnSaveClick(object sender, RoutedEventArgs e)
    {
        _viewModel.Save();
        // Close is used instead of DialogResult, so this works whether the window was shown
        // modally or modelessly.
        Close();
    }
}
