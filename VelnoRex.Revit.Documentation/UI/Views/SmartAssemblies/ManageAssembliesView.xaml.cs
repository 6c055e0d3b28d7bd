/*
 * User control whose whole content is built from its markup by InitializeComponent.
 */
using System.Windows.Controls;

namespace VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;

public partial class ManageAssembliesView : UserControl
{
    public ManageAssembliesView()
    {
        InitializeComponent();
    }
}
