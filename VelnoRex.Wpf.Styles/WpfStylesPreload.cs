namespace VelnoRex.Wpf.Styles
{
    /// <summary>
    /// Constructed by the preloader so that the styles are loaded before a window needs them.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
