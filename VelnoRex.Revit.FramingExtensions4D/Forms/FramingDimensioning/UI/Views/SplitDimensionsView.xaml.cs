/*
 * Code-behind for a split dimensions user control whose content is in XAML.
 */
using System.Windows.Controls;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

public partial class SplitDimensionsView : UserControl
{
    public SplitDimensionsView()
    {
        InitializeComponent();
    }
}
