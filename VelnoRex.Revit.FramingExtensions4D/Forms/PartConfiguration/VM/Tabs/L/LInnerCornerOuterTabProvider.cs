/*
 * Sets up the L connection tab for the inner corner's outer sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab4 images from its own L
 * subfolder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L {
public class LInnerCornerOuterTabProvider : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public LInnerCornerOuterTabProvider() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionInnerOuterSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\L\Inner-Corner-Outer-Sheating\";
BaseImageName = "LConnectionTree_Tab4";
// Builds the default 2D and 3D image paths from the subfolder and image name just set.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
