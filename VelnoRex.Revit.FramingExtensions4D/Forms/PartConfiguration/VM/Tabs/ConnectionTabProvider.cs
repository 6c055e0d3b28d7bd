/*
 * Sets up the T connection inner sheathing tab, using the tag the L and V corner tabs also use,
 * with TConnectionTree_Tab1 images from the T folder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs {
public class ConnectionTabProvider : MouseMoveChangeImageTabBase {
public bool IsModification { get; set; }

public ConnectionTabProvider() {
TAG = "PartConnectionSettingsWithSecondaryTab";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectionInnerSheating");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\T\";
BaseImageName = "TConnectionTree_Tab1";
// Builds the default 2D and 3D paths from the folder and image name set just above.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) {}
}
}
