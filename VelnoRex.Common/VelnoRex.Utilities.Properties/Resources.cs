namespace VelnoRex.Utilities.Properties
{
    /// <summary>
    /// The default product and sub-product folder names under the roaming application data folder.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplicationData_ProductF29 => "VelnoRex";

        internal static string ApplicationData_SubProductF29 => "Tools";
    }
}
