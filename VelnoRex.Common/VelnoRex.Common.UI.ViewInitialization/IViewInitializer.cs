using System.Windows;

namespace VelnoRex.Common.UI.ViewInitialization
{
    /// <summary>
    /// Sets up a window after its XAML is built (owner, position and the like).
    /// </summary>
    public interface IViewInitializer
    {
        void InitializeView(Window view);
    }
}
