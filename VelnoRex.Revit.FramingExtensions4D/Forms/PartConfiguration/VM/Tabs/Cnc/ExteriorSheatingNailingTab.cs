/*
 * Sets up the exterior sheathing nailing tab, with CNC_Nailing_Tab1 images. The tab caption and
 * the group box caption are both looked up from localization codes and default texts that the
 * caller passes in.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class ExteriorSheatingNailingTab : MouseMoveChangeImageTabBase {
/// <summary>
/// Codes and defaults come in pairs, the first pair for the tab caption and the second for the
/// group box caption.
/// </summary>
public ExteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault) {
TAG = "ExteriorSheatingNailingTab";
DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "CNC_Nailing_Tab1";
SetDefaultImages();
}

public void RefreshTabImages(AdvancedConfigVM settings) {
}
}
}
