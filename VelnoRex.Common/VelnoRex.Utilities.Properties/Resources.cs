namespace VelnoRex.Utilities.Properties
{
    /// <summary>
    /// The default folders under the roaming application data folder.
    /// </summary>
    internal class Resources
    {
        internal static string ApplicationData_ProductF29 => "VelnoRex";

        internal static string ApplicationData_SubProductF29 => "Common";
    }
}
