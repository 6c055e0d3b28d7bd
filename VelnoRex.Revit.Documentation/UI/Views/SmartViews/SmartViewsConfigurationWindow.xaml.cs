/*
 * Dialog for editing the SmartViews settings. OK has the view model save them, then closes with a
 * true result.
 */
using System.Windows;
using VelnoRex.Revit.SmartViews.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartViews;

public partial class SmartViewsConfigurationWindow : Window
{
    private readonly SmartViewsConfigurationViewModel _viewModel;

    public SmartViewsConfigurationWindow(SmartViewsConfigurationViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // This writes SmartViewsSettings.xml to the folder that cViewsConfiguration sets before it
        // opens this window.
        _viewModel.Save();
        DialogResult = true;
    }
}
