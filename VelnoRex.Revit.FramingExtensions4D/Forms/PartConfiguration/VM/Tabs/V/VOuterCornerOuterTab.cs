/*
 * Sets up the V connection tab for the outer corner's outer sheathing, with the shared
 * PartConnectionSettingsWithSecondaryTab tag and LConnectionTree_Tab3 images from the V folder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V {
public class VOuterCornerOuterTab : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public VOuterCornerOuterTab() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionOuterOutterSheating");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Outer-Corner-Outer-Sheating\";
BaseImageName = "LConnectionTree_Tab3";
// Same image name as the L outer-outer tab; only the folder differs.
SetDefaultImages();
}
}
}
