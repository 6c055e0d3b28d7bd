using System.Windows.Controls;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

/// <summary>
/// Логика взаимодействия для MeasureDetailsView.xaml
/// </summary>
public partial class MeasureDetailsView : UserControl
{
    /// <summary>
    /// Code-behind only builds the XAML; all logic lives in the bound view model.
    /// </summary>
    public MeasureDetailsView()
    {
        InitializeComponent();
    }
}
