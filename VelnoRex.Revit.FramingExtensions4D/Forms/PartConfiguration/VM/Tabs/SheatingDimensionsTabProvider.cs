/*
 * Sets up the sheathing dimensions tab. Its tag and base image name are the same string,
 * SheathingDimensionsTree_Tab1, and its images come from the SheatingDimensions folder.
 */
using System.Xml.Serialization;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;
using VelnoRex.Common.Extensions;
using VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs {
public class SheatingDimensionsTabProvider : MouseMoveChangeImageTabBase {
public SheatingDimensionsTabProvider() {
TAG = "SheathingDimensionsTree_Tab1";
DisplayName = Ac.Mui.Localization.GetString("globalCaptionSheatingDimensions");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheatingDimensions\";
BaseImageName = "SheathingDimensionsTree_Tab1";
// Produces SheathingDimensionsTree_Tab1_2D.png and SheathingDimensionsTree_Tab1_3D.png after any
// host folder swap.
SetDefaultImages();
}

public void RefreshTabImages(SheathingConfigurationVM settings) {
}
}
}
