using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>
    /// An integer input control; the preloader constructs one to load the controls.
    /// </summary>
    public class IntegerUpDown : Control
    {
    }
}
