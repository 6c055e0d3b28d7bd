/*
 * Window that only binds to a DynamicUpdateViewModel and has no event handlers of its own.
 */
using System.Windows;
using VelnoRex.Revit.SmartAssemblies.ViewModels;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;

public partial class DynamicUpdateWindow : Window
{
    public DynamicUpdateWindow(DynamicUpdateViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
