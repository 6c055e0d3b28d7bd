/*
 * Sets up the V connection tab for the inner corner's outer sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab4 images from the V folder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V {
public class VInnerCornerOuterTab : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public VInnerCornerOuterTab() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionInnerOuterSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Outer-Sheating\";
BaseImageName = "LConnectionTree_Tab4";
// Same image name as the L inner-outer tab; only the folder differs.
SetDefaultImages();
}
}
}
