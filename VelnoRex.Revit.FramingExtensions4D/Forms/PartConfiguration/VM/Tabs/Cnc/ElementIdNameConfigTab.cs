/*
 * Sets up the element identification tab with a fixed tag, a localized caption with default text
 * and CNC_Mark_Tab images; no group box caption is set.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class ElementIdNameConfigTab : MouseMoveChangeImageTabBase {
public ElementIdNameConfigTab() {
TAG = "ElementIdNameConfigTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "CNC_Mark_Tab";
SetDefaultImages();
}

/// <summary>
/// Takes the settings but changes nothing, so the constructor's default images stay.
/// </summary>
public void RefreshTabImages(SheathingConfigurationVM settings) {
}
}
}
