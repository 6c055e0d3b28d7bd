/*
 * WPF user control with no code-behind logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace VelnoRex.CommonControls.UI.ItemsSelection;

public partial class SimpleMultiSelectionUserControl : UserControl
{
    /// <summary>
    /// Builds the control's content from the paired XAML markup.
    /// </summary>
    public SimpleMultiSelectionUserControl() => this.InitializeComponent();
}
