/*
 * Extends top cripple settings with a start offset and a virtual-header placement flag, and can be
 * built from existing top cripple settings.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using VelnoRex.Utilities;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening
{
	public class JoinedCrippleSettings : TopCrippleSettings
	{
		public double StartOffset { get; set; }
		public bool TopCripplesPlacingByVirtualHeader { get; set; }

		public JoinedCrippleSettings() { }

		public JoinedCrippleSettings(TopCrippleSettings settings)
		{
			// Takes its values from the given settings via reflection; this constructor itself
			// assigns neither new property.
			ReflectionUtils.CopyBaseClassValuesToDerivedClass(settings, this);
		}
	}
}
