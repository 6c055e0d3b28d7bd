/*
 * WPF user control whose constructor only runs InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelnoRex.Revit.SmartViews.UC
{
    public partial class SheetConfigLayoutRules : UserControl
    {
        public SheetConfigLayoutRules()
        {
            InitializeComponent();
        }
    }
}
