// Microsoft.Xaml.Behaviors stand-in (not the library's code): the sound action the preloader constructs.
namespace Microsoft.Xaml.Behaviors.Media
{
    /// <summary>
    /// An action that plays a sound; constructed only to load this assembly.
    /// </summary>
    public class PlaySoundAction
    {
    }
}
