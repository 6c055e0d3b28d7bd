using System.Windows;
using VelnoRex.Revit.DynamicLegend.ViewModels;

namespace VelnoRex.Revit.DynamicLegend.Views;

/// <summary>
/// Picks the element types a legend lists.
/// </summary>
public partial class LegendTypesWindow : Window
{
    public LegendTypesWindow(LegendTypesViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
