/*
 * Builds a common measure rule settings control and makes its OrderedMeasureDetails element both a
 * drag source and a drop target, so items can be dragged out of it and dropped onto it.
 */
using System.Windows.Controls;
using GongSolutions.Wpf.DragDrop;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

public partial class MeasureRuleCommonSettingsView : UserControl
{
    public MeasureRuleCommonSettingsView()
    {
        InitializeComponent();
        DragDrop.SetIsDragSource(OrderedMeasureDetails, true);
        DragDrop.SetIsDropTarget(OrderedMeasureDetails,  true);
    }
}
