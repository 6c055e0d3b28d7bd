/*
 * Sets up an element identification tab with the same tag, caption and CNC_Mark_Tab images as
 * ElementIdNameConfigTab; the two differ in the settings type RefreshTabImages takes.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class ElementNamingConfigTab : MouseMoveChangeImageTabBase {
public ElementNamingConfigTab() {
TAG = "ElementIdNameConfigTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "CNC_Mark_Tab";
SetDefaultImages();
}

/// <summary>
/// The argument is not read and the images stay as set.
/// </summary>
public void RefreshTabImages(AdvancedConfigVM settings) {
}
}
}
