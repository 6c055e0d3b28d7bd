namespace VelnoRex.Revit.SortMark.Properties;

/// <summary>
/// SortMark's folders under the roaming application data folder.
/// </summary>
internal class Resources
{
    internal static string ApplicationData_ProductF29 => "VelnoRex";

    internal static string ApplicationData_SubProductF29 => "SortMark";
}
