using System.Windows.Controls;

namespace VelnoRex.Wpf.Styles.Controls
{
    /// <summary>
    /// An icon drawn in XAML: its Template is set to an icon resource (a ControlTemplate such as
    /// "Icon_ArrowsLeft").
    /// </summary>
    public class XamlImage : Control
    {
    }
}
