using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.FramingDimensioning.Common.Executors
{
    /// <summary>
    /// Points ApplicationData's settings folder at one tool, through the AppDomain value that overrides the
    /// sub-product folder.
    /// </summary>
    public class FramingSettingsPathsInjector
    {
        public const string HackKey = "ApplicationData_SubProductF29_HACK";

        public void SetSmartAssembliesToolSettingsPath() => ConfigAppDomain.SetValue(HackKey, "SmartAssemblies");

        public void SetSortMarkToolSettingsPath() => ConfigAppDomain.SetValue(HackKey, "SortMark");

        public void SetSmartSheetsToolSettingsPath() => ConfigAppDomain.SetValue(HackKey, "SmartSheets");

        public void SetSmartViewsToolSettingsPath() => ConfigAppDomain.SetValue(HackKey, "SmartViews");

        public void SetCommonToolSettings() => ConfigAppDomain.SetValue(HackKey, "Common");
    }
}
