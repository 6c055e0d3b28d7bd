/*
 * Shows the dimension configuration dialog and asks its view model to load data once the window
 * has loaded. When the view model raises Close, its flag becomes the DialogResult. Any other close
 * reports false to the view model and to the caller, and then detaches DataContext.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using VelnoRex.Common.UI.Base;
using VelnoRex.Common.UI.ViewInitialization;
using VelnoRex.Common.UI.ViewInitialization.ViewInitiliazers;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Wpf.Preload;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

[SuppressMessage("Reliability", "DF0021:Local variable is only assigned and never used", Justification = "<Ожидание>")]
public partial class DimensionConfigurationMainView : Window
{
    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel)
        : this(viewModel, new EmptyViewInitializer())
    {
    }

    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel,
        IViewInitializer viewInitializer)
    {
        Preloader.Load();
        InitializeComponent();
        viewInitializer.InitializeView(this);
        DataContext = viewModel;
        Loaded += Load;
        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    /// <summary>
    /// The handler unhooks itself and the view model's Close, so the cancel path runs at most once
    /// per window.
    /// </summary>
    private void ViewClosing(object sender, CancelEventArgs e)
    {
        Closing -= ViewClosing;
        var viewModel = (DimensionConfigurationMainViewModel) DataContext;
        viewModel.Close -= CloseView;
        viewModel.CloseView(false);

        DialogResult = false;
        DataContext = null;
    }

    private void CloseView(bool result)
    {
        // Unhooked first so that closing does not go through ViewClosing, which would force the
        // result to false.
        Closing -= ViewClosing;
        ((DimensionConfigurationMainViewModel) DataContext).Close -= CloseView;
        DialogResult = result;
        Close();
    }

    private void Load(object sender, EventArgs args)
    {
        // Loaded can be raised more than once, so unsubscribing here keeps the view model's Load
        // to a single call.
        Loaded -= Load;
        ((DimensionConfigurationMainViewModel) DataContext).Load();
    }
}
