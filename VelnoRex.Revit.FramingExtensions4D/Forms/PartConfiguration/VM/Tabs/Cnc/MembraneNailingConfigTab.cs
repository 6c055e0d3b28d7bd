/*
 * Sets up the membrane nailing tab with a fixed tag, a localized caption with default text, and
 * MembraneNailing_Tab images from the CNC folder.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase {
public MembraneNailingConfigTab() {
TAG = "MembraneNailingConfigTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");

BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "MembraneNailing_Tab";
// Runs after BaseImagePath and BaseImageName are set, since both feed the default 2D and 3D paths.
SetDefaultImages();
}

public void RefreshTabImages(AdvancedConfigVM settings) {
}
}
}
