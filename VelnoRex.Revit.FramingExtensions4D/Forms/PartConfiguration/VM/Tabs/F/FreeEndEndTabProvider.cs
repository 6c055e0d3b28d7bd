/*
 * Sets up the free end connection sheathing tab, tagged PartEndConnectionSettingsTab like both
 * start-end tabs, with EndConnectionTree_Tab4 images from the Free-End-Outer folder.
 */
using System.Xml.Serialization;
using VelnoRex.Common.Extensions;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F {
public class FreeEndEndTabProvider : MouseMoveChangeImageTabBase {
public FreeEndEndTabProvider() {
TAG = "PartEndConnectionSettingsTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionFreeEndEndConnectionSheathing");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Free-End-Outer\";
BaseImageName = "EndConnectionTree_Tab4";
SetDefaultImages();
}

/// <summary>
/// Leaves the images as the constructor set them.
/// </summary>
public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
