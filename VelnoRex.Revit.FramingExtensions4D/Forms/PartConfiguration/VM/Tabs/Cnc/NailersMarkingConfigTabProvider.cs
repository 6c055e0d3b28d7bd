/*
 * Sets up the position marking tab, tagged NailersMarkingConfigTab, with a localized caption and
 * NailersMarking_Tab images from the CNC folder.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase {
public NailersMarkingConfigTabProvider() {
TAG = "NailersMarkingConfigTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "NailersMarking_Tab";
SetDefaultImages();
}

/// <summary>
/// Takes settings but changes no image, so the constructor's defaults remain.
/// </summary>
public void RefreshTabImages(AdvancedConfigVM settings) {
}
}
}
