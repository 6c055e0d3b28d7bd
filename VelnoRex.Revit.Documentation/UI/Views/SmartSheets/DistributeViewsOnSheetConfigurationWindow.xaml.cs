using System.Windows;
using VelnoRex.Revit.SmartViews.ViewModels;

namespace VelnoRex.Revit.SmartSheets.Views;

/// <summary>
/// Part 005's sheet configuration controls: the views grid, and the layout rules holding spacing and row length.
/// </summary>
public partial class DistributeViewsOnSheetConfigurationWindow : Window
{
    private readonly DistributeViewsOnSheetConfigurationViewModel _viewModel;

    public DistributeViewsOnSheetConfigurationWindow(DistributeViewsOnSheetConfigurationViewModel viewModel)
    {
        _viewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        _viewModel.Save();
        DialogResult = true;
    }
}
