/*
 * Sets up the interior sheathing nailing tab, with CNC_Nailing_Tab1 images. The tab caption and
 * the group box caption are both looked up from localization codes and default texts that the
 * caller supplies.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase {
/// <summary>
/// The first code and default pair feeds DisplayName and the second feeds GroupBoxDisplayName.
/// </summary>
public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault) {
TAG = "InteriorSheatingNailingTab";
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
