/*
 * Code-behind for a WPF window that runs a preload step and then builds its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWindow.xaml
    /// </summary>
    public partial class MultiSelectWindow : Window
    {
        public MultiSelectWindow()
        {
            // Called before InitializeComponent, so it has run before the window's markup is
            // loaded.
            VelnoRex.Wpf.Preload.Preloader.Load();
            InitializeComponent();
        }
    }
}
