/*
 * Code-behind for a WPF user control; its only logic is a constructor that loads the control's
 * XAML markup.
 */
using System.Windows.Controls;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWithNewDelete.xaml
    /// </summary>
    public partial class MultiSelectWithNewDelete : UserControl
    {
        public MultiSelectWithNewDelete()
        {
            InitializeComponent();
        }
    }
}
