/*
 * Sets up the start-end connection tab for outer sheathing, sharing the
 * PartEndConnectionSettingsTab tag with the other end connection tabs and using
 * EndConnectionTree_Tab2 images.
 */
using System.Xml.Serialization;
using VelnoRex.Common.Extensions;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F {
public class FreeStartEndOuter : MouseMoveChangeImageTabBase {
public FreeStartEndOuter() {
TAG = "PartEndConnectionSettingsTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionStartEndConnectionOuterSheathing");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Start-End-Connection-Outer\";
BaseImageName = "EndConnectionTree_Tab2";
// Needs the folder and name set above, because the default 2D and 3D paths are built from them.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) { }
}
}
