/*
 * Code-behind for a WPF user control whose constructor only loads the content declared in its XAML
 * file.
 */
using System.Windows.Controls;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for NewAndDeleteButtonControl.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControl : UserControl
    {
        public NewAndDeleteButtonControl()
        {
            InitializeComponent();
        }
    }
}
