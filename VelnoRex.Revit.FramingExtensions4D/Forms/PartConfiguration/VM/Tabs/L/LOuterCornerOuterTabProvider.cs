/*
 * Sets up the L connection tab for the outer corner's outer sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab3 images from its own L
 * subfolder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L {
public class LOuterCornerOuterTabProvider : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public LOuterCornerOuterTabProvider() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionOuterOutterSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\L\Outer-Corner-Outer-Sheating\";
BaseImageName = "LConnectionTree_Tab3";
// Builds the default 2D and 3D image paths from the subfolder and image name just set.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
