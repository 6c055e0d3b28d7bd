/*
 * Sets up the special layout tab, tagged SplitSettingsTab, which reuses the outer sheathing layout
 * images Sheathing_LayoutTree_Tab2 from the SheathingLayout folder.
 */
using System.Xml.Serialization;
using VelnoRex.Common.Extensions;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared {
public class SplitSettingsTabProvider : MouseMoveChangeImageTabBase {
public SplitSettingsTabProvider() {
TAG = "SplitSettingsTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionSpecialLayout", "Special Layout");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
BaseImageName = "Sheathing_LayoutTree_Tab2";
SetDefaultImages();
}

/// <summary>
/// Leaves the images chosen in the constructor in place.
/// </summary>
public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
