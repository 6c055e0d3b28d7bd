namespace VelnoRex.Wpf.Common
{
    /// <summary>
    /// Constructed by the preloader so that the common WPF parts are loaded before a window needs them.
    /// </summary>
    public class Preload
    {
    }
}
