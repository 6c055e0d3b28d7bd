namespace VelnoRex.HelpWindow.ToolTipModlessWindow
{
    /// <summary>
    /// An entry of the help tooltip window; the preloader constructs one to load the help window.
    /// </summary>
    public class HelpItem
    {
    }
}
