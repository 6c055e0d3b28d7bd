/*
 * WPF user control; its constructor only runs InitializeComponent, nothing else.
 */
using System.Windows.Controls;

namespace VelnoRex.Revit.SmartViews.UC
{
    public partial class SmartViewsDetailViewUC : UserControl
    {
        public SmartViewsDetailViewUC()
        {
            InitializeComponent();
        }
    }
}
