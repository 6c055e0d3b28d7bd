/*
 * WPF user control whose code-behind only calls InitializeComponent during construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelnoRex.Revit.SmartViews.UC
{
    public partial class SmartViewsConfigurationUC : UserControl
    {
        public SmartViewsConfigurationUC()
        {
            InitializeComponent();
        }
    }
}
