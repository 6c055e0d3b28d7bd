/*
 * Sets up the outer sheathing tab for additional opening offset, tagged
 * AdditionalOpeningOffsetTab. It uses the Sheathing_LayoutTree_Tab2 images that the outer
 * division, layout and mark tabs share.
 */
using System.Xml.Serialization;
using VelnoRex.Common.Extensions;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout {
public class AdditionalOpeningOffsetOutterTabProvider : MouseMoveChangeImageTabBase {
public AdditionalOpeningOffsetOutterTabProvider() {
TAG = "AdditionalOpeningOffsetTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
BaseImageName = "Sheathing_LayoutTree_Tab2";
SetDefaultImages();
}

/// <summary>
/// Changes nothing, so the default images picked in the constructor stay.
/// </summary>
public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
