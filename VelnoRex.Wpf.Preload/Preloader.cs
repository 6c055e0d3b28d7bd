/*
 * Touches one type from each of several WPF libraries by creating and discarding an instance, so
 * their assemblies are loaded when Load runs rather than at first real use.
 */
using Ac.WpfControls;
using VelnoRex.DataAnalytics;
using VelnoRex.HelpWindow.ToolTipModlessWindow;
using VelnoRex.TreeListViewControl.TreeListViewCustom;
using VelnoRex.Wpf.Common;
using VelnoRex.Wpf.Controls;
using VelnoRex.Wpf.Extensions;
using VelnoRex.Wpf.Styles;

namespace VelnoRex.Wpf.Preload;
public static class Preloader
{
    public static void Load()
    {
        // Both namespaces define a WpfStylesPreload, so each is written fully qualified to avoid
        // ambiguity.
        _ = new VelnoRex.Wpf.Extensions.WpfStylesPreload();
        _ = new VelnoRex.Wpf.Styles.WpfStylesPreload();
        _ = new VelnoRex.Wpf.Controls.Preload();
        _ = new Common.Preload();
        _ = new IntegerUpDown();
        _ = new TextChangedBehavior();
        _ = new HelpItem();
        _ = new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
        _ = TelemetryEvent.Create("dummy", "dummy", 1);       // implicit preloading of the data analytics libraries.
    }

}
