namespace VelnoRex.Wpf.Controls
{
    /// <summary>
    /// Constructed by the preloader and the menus so that the WPF controls are loaded before a window
    /// needs them.
    /// </summary>
    public class Preload
    {
    }
}
