/*
 * WPF user control with no behavior beyond InitializeComponent in its constructor.
 */
using System.Windows.Controls;

namespace VelnoRex.Revit.SmartViews.UC
{
    public partial class SheetConfigSelectViews : UserControl
    {
        public SheetConfigSelectViews()
        {
            InitializeComponent();
        }
    }
}
