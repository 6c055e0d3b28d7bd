/*
 * Defines three command run modes with explicit integer values.
 */
namespace VelnoRex.CommonControls.UI.TreeConfiguration.Classes
{
    public enum CommandRunMode
    {
        /// <summary>
        /// Being zero, Default is the value of any uninitialized CommandRunMode.
        /// </summary>
        Default = 0,
        Modal = 1,
        Modeless = 2,
    }
}
