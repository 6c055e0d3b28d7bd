/*
 * Holds shared string and flag constants for rules configuration: XML file names and a version,
 * parameter and rule field names, and process-wide settings including an ordered list of rule
 * names.
 */
namespace VelnoRex.Revit.Extentions.VB
{
    public class GlobalConstantsIE
    {
        /// <summary>
        /// Stored as text, so "1.1" is compared as a string unless it is parsed.
        /// </summary>
        internal const string RulesConfigurationChangesVersion = "1.1";
        internal const string RulesConfigurationFileName = "_RulesConfiguration.xml";
        internal const string RulesConfigurationChangesFileName = "_RulesConfigurationChanges.xml";

        internal const string ElementGroupingRoomNumber = "RoomNumber";

        internal const string RoomPowerParameterName = "Design Heating Load";
        internal const string ElementTypePowerParameterName = "Power";

        internal const string HostID = "HostID";

        internal const string BeamDetailType = "Beam Detail Type";
        internal const string H3 = "H3";

        internal const string ColumnDetailType = "Column Detail Type";
        internal const string DistanceTo_ParameterName = "Distance To";
        internal const string ConnectionRotation_ParameterName = "Connection Rotation";

        /// <summary>
        /// Unlike its neighbours this constant is public, and C# copies const values into every
        /// assembly that uses them, so changing it requires rebuilding those callers.
        /// </summary>
        public const string ConnectionType_RuleParameterName = "ConnectionType";
        internal const string ConnectionType_V_RuleParameterName = "V";
        internal const string ConnectionType_H_RuleParameterName = "H";
        internal const string ConnectionDirection_RuleParameterName = "ConnectionDirection";
        internal const string Connect2Category_RuleParameterName = "Connect2Category";
        internal const string IntersectionCategory_RuleParameterName = "IntersectionCategory";
        internal const string IntersectionFamilyType_RuleParameterName = "IntersectionFamilyType";
        internal const string IntersectionMaxDistance_RuleParameterName = "IntersectionMaxDistance";

        /// <summary>
        /// Because these flags are const, code that tests them is fixed at compile time rather than
        /// configurable at run time.
        /// </summary>
        internal const bool AllowVerticalElementsInHorizontalFaceInsert = true;
        internal const bool AllowVerticalElementsInSplit = true;

        internal const string Rule_FieldName = "Rule";
        /// <summary>
        /// Unlike the constants above, these statics can be changed at run time and are shared by
        /// all code in the process; they start as true and false.
        /// </summary>
        internal static bool ShowAdditionalParameters = true;
        internal static bool IsSmartHangers = false;
        /// <summary>
        /// Five entries equal the values of the rule parameter constants above, but
        /// IntersectionMaxDistance does not appear.
        /// </summary>
        internal static System.Collections.Generic.List<string> SmartHangersRulesOrder = new System.Collections.Generic.List<string>()
        {
            "LayoutRule",
            "LayoutRuleValue",
            "Justification",
            "SEExtension",
            "SEExtensionOption",
            "Offset",
            "ConnectionType",
            "ConnectionDirection",
            "Connect2Category",
            "IntersectionCategory",
            "IntersectionFamilyType"
        };
    }
}
