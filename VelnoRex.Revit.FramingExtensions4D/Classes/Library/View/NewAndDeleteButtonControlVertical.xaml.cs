/*
 * Code-behind for a WPF user control; apart from the constructor loading its XAML markup, it adds
 * no behaviour.
 */
using System.Windows.Controls;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for NewAndDeleteButtonControlVertical.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControlVertical : UserControl
    {
        public NewAndDeleteButtonControlVertical()
        {
            InitializeComponent();
        }
    }
}
