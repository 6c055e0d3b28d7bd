/*
 * Sets up the inner sheathing mark tab, tagged SheatingMarkTab like its outer counterpart, with
 * Sheathing_LayoutTree_Tab1 images from the SheathingLayout folder.
 */
using System.Xml.Serialization;
using VelnoRex.Common.Extensions;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout {
public class SheatingMarkInnerTabProvider : MouseMoveChangeImageTabBase {
public SheatingMarkInnerTabProvider() {
TAG = "SheatingMarkTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");


BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
BaseImageName = "Sheathing_LayoutTree_Tab1";
SetDefaultImages();
}

/// <summary>
/// Leaves the constructor's default images in place.
/// </summary>
public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
