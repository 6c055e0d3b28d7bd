namespace VelnoRex.Wpf.Extensions
{
    /// <summary>
    /// Constructed by the preloader so that the WPF extensions are loaded before a window needs them.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
