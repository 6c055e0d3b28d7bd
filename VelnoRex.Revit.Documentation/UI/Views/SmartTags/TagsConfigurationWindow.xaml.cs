/*
 * Window for editing the tag configuration. Save writes it through the view model and then closes
 * the window.
 */
using System.Windows;
using VelnoRex.Revit.SmartTags.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartTags;

public partial class TagsConfigurationWindow : Window
{
    private readonly TagsConfigurationViewModel _viewModel;

    public TagsConfigurationWindow(TagsConfigurationViewModel viewModel)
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
