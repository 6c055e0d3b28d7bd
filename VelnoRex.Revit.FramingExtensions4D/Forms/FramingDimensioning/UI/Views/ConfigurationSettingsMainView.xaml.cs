/*
 * Shows the configuration settings dialog, closing it with a result chosen by the view model. If
 * it is closed any other way, the dialog reports false both to the view model and to its caller.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using VelnoRex.Common.UI.Base;
using VelnoRex.Common.UI.ViewInitialization;
using VelnoRex.Common.UI.ViewInitialization.ViewInitiliazers;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;


namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

[SuppressMessage("Reliability", "DF0021:Local variable is only assigned and never used", Justification = "<Ожидание>")]
public partial class ConfigurationSettingsMainView : Window
{
    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel)
        : this(viewModel, new EmptyViewInitializer())
    {
    }

    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel,
        IViewInitializer viewInitializer)
    {
        InitializeComponent();
        viewInitializer.InitializeView(this);
        DataContext = viewModel;
        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    /// <summary>
    /// Runs for any close that does not come from the view model. It unhooks both handlers, tells
    /// the view model the result is false, and detaches DataContext.
    /// </summary>
    private void ViewClosing(object sender, CancelEventArgs e)
    {
        Closing -= ViewClosing;
        var viewModel = (ConfigurationSettingsMainViewModel) DataContext;
        viewModel.Close -= CloseView;
        viewModel.CloseView(false);

        DialogResult = false;
        DataContext = null;
    }


    private void CloseView(bool result)
    {
        // Removing the Closing handler first keeps ViewClosing from replacing the chosen result
        // with false when the window closes.
        Closing -= ViewClosing;
        ((ConfigurationSettingsMainViewModel) DataContext).Close -= CloseView;
        DialogResult = result;
        Close();
    }
    
}
