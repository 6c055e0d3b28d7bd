/*
 * Shows a details view model as a dialog and closes it when the view model raises Close, passing
 * that flag on as the DialogResult. The handlers cast DataContext to
 * ConfigurationSelectionMainViewModel, so the model passed in must be of that type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using VelnoRex.Common.UI.Base;
using VelnoRex.Common.UI.ViewInitialization;
using VelnoRex.Common.UI.ViewInitialization.ViewInitiliazers;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Wpf.Preload;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

[SuppressMessage("Reliability", "DF0021:Local variable is only assigned and never used", Justification = "<Ожидание>")]
public partial class ConfigurationSelectionMainView : Window
{
    /// <summary>
    /// Uses an initializer that leaves the view as it is.
    /// </summary>
    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel)
        : this(viewModel, new EmptyViewInitializer())
    {
    }

    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel, IViewInitializer viewInitializer)
    {
        Preloader.Load();

        InitializeComponent();
        viewInitializer.InitializeView(this);
        DataContext = viewModel;
        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        ((ConfigurationSelectionMainViewModel) DataContext).Close -= CloseView;
    }

    private void CloseView(bool result)
    {
        ((ConfigurationSelectionMainViewModel) DataContext).Close -= CloseView;
        // Setting DialogResult only works on a window shown with ShowDialog.
        DialogResult = result;
        Close();
    }
}
