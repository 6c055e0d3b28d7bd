/*
 * Sets up the L connection tab for the inner corner's inner sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab2 images from its own L
 * subfolder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L {
public class LInnerCornerInnerTabProvider : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public LInnerCornerInnerTabProvider() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionInnerInnerSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\L\Inner-Corner-Inner-Sheating\";
BaseImageName = "LConnectionTree_Tab2";
// Builds the default 2D and 3D image paths from the subfolder and image name just set.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
