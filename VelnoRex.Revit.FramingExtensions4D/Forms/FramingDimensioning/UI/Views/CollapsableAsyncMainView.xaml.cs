/*
 * Hosts an AsyncMainViewModel in a window that a templated button folds to a narrow strip and
 * expands back. Once the window handle exists, the window gets square corners through the DWM API
 * and loses its minimize and maximize buttons. The first real size change stores the expanded
 * width and stops width from following content. After that, the collapse click switches Width
 * between the stored width and the collapsed width, swaps the arrow icon and clears or restores
 * the title.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Wpf.Extensions;
using VelnoRex.Wpf.Preload;
using VelnoRex.Wpf.Styles.Controls;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

[SuppressMessage("Reliability", "DF0021:Local variable is only assigned and never used", Justification = "<Ожидание>")]
public partial class CollapsableAsyncMainView : Window
{
    /// <summary>
    /// Zero means the expanded width has not been captured yet; OnWindowSizeChanged fills it in
    /// once.
    /// </summary>
    private double _widthOnStart;
    /// <summary>
    /// Width of the folded window in device-independent pixels; IsCollapsed and the toggle compare
    /// against it.
    /// </summary>
    private double _widthCollapsed = 59;
    /// <summary>
    /// Set by SetStartAsCollapsed so that the fold is applied again right after the start width is
    /// captured; it is then cleared.
    /// </summary>
    private bool _startCollapsed;
    private string _title = string.Empty;

    public CollapsableAsyncMainView(AsyncMainViewModel viewModel, string title = null)
    {
        // May be null; this is the title that is put back when the window is expanded.
        _title = title;
        Preloader.Load();

        InitializeComponent();
        DataContext = viewModel;
        SizeChanged += OnWindowSizeChanged;
        SourceInitialized += OnSourceInitialized;
    }

    [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
    private static extern int DwmSetWindowAttribute(
        IntPtr hwnd,
        int attr,
        ref DwmWindowCornerPreference data,
        int dataSize);

    private void OnSourceInitialized(object sender, EventArgs e)
    {
        var hwnd = new WindowInteropHelper(this).Handle;
        SetWindowSharpCorners(hwnd);
    }

    private void SetWindowSharpCorners(IntPtr hwnd)
    {
        var preference = DwmWindowCornerPreference.DWMWCP_DONOTROUND;
        // The enum is int-backed, so its size is passed as sizeof(int), four bytes.
        var result = DwmSetWindowAttribute(
            hwnd,
            33, // DWMWA_WINDOW_CORNER_PREFERENCE
            ref preference,
            sizeof(int));
    }

    private void OnCloseClick(object sender, RoutedEventArgs e)
    {
        // The sender is an element of the window template, so its TemplatedParent is this window.
        Window currentWindow = ((FrameworkElement)sender).TemplatedParent as Window;
            
        currentWindow.Close();
    }

    protected void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
    {
        var newWidth = e.NewSize.Width;
        var oldWidth = e.PreviousSize.Width;

        // Skips the first measure from zero width; for example, 0→420 is ignored, then 420→430
        // stores 430 and pins Width to 430.
        if (_widthOnStart == 0 && oldWidth != 0)
        {
            _widthOnStart = newWidth;
            // From here on only the height follows the content, so the width no longer changes
            // with the content.
            SizeToContent = SizeToContent.Height;
            Width = newWidth;

            if (_startCollapsed)
            {
                SetStartAsCollapsed();
                _startCollapsed =  false;
            }
        }
    }

    public override void OnApplyTemplate()
    {
        // If the template has no btnCollapse, no toggle is wired and the window keeps its width.
        var btnCollapse = GetTemplateChild("btnCollapse");
        if (btnCollapse != null)
        {
            ((Button)btnCollapse).Click += btnCollapseClick;
        }
        
        base.OnApplyTemplate();
    }

    public void SetStartAsCollapsed()
    {
        _startCollapsed = true;
        var btnCollapse = GetTemplateChild("btnCollapse");
        Width = _widthCollapsed;
        if (btnCollapse != null)
        {
            (((Button)btnCollapse).Content as XamlImage)
                .SetResourceReference(TemplateProperty, "Icon_ArrowsRight");
        }
    }
        
    
    public bool IsCollapsed()
    {
        // Allows a one-pixel tolerance; for example, a width of 59.4 still counts as collapsed.
        return Math.Abs(Width - _widthCollapsed) < 1;
    }
        
    private void btnCollapseClick(object sender, RoutedEventArgs e)
    {
        // Если текущая ширина равна той, которая свернута, то разворачиваем
        if (Width == _widthCollapsed)
        {
            Width = _widthOnStart;
            (((Button)sender).Content as XamlImage)
                .SetResourceReference(TemplateProperty, "Icon_ArrowsLeft");
            Title = _title;
        }
        else
        {
            Width = _widthCollapsed;
            (((Button)sender).Content as XamlImage)
                .SetResourceReference(TemplateProperty, "Icon_ArrowsRight");
            Title = "";
        }
    }

    /// <summary>
    /// Calling the base raises SourceInitialized, which runs the corner handler subscribed in the
    /// constructor.
    /// </summary>
    protected override void OnSourceInitialized(EventArgs e)
    {
        // Вызываем базовый метод OnSourceInitialized
        base.OnSourceInitialized(e);

        // Вызываем метод HideMinimizeAndMaximizeButtons для текущего окна
        WindowExtensions.HideMinimizeAndMaximizeButtons(this);
    }
    
    private enum DwmWindowCornerPreference
    {
        DWMWCP_DEFAULT = 0,
        DWMWCP_DONOTROUND = 1,
        DWMWCP_ROUND = 2,
        DWMWCP_ROUNDSMALL = 3
    }
        
}
