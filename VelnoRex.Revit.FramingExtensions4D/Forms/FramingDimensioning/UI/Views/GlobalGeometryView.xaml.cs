using System.Windows.Controls;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

/// <summary>
/// Логика взаимодействия для GlobalGeometryView.xaml
/// </summary>
public partial class GlobalGeometryView : UserControl
{
    /// <summary>
    /// Code-behind only builds the XAML; all logic lives in the bound view model.
    /// </summary>
    public GlobalGeometryView()
    {
        InitializeComponent();
    }
}
