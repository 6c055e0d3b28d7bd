/*
 * Sets up the V connection tab for the inner corner's inner sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab2 images from the V folder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V {
public class VInnerCornerInnerTab : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public VInnerCornerInnerTab() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionInnerInnerSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Inner-Sheating\";
BaseImageName = "LConnectionTree_Tab2";
// Same image name as the L inner-inner tab; only the folder differs.
SetDefaultImages();
}
}
}
