/*
 * Plain data with no logic: one TypeSettingsVM for vertical elements and one for horizontal, each
 * grouping five RuleParameterExtended values.
 */
using VelnoRex.Revit.FramingExtensions4D.Forms.RP;
using VelnoRex.Wpf.Extensions;


namespace VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    public class VerticalAndHorizontalTypesVM
    {
        /// <summary>
        /// Neither setting is created here, so both stay null until a caller assigns them.
        /// </summary>
        public TypeSettingsVM VerticalElementsSettings { get; set; }
        public TypeSettingsVM HorizontalElementsSettings { get; set; }
        
        
        
    }

    public class TypeSettingsVM
    {
        /// <summary>
        /// Each property starts null until assigned.
        /// </summary>
        public RuleParameterExtended SelectedType { get; set; }
        public RuleParameterExtended Width { get; set; }
        public RuleParameterExtended Depth { get; set; }
        public RuleParameterExtended DepthByLayer { get; set; }
        public RuleParameterExtended UseForAll { get; set; }
    }
}
