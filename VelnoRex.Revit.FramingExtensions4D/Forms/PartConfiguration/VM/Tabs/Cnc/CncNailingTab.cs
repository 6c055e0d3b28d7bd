/*
 * Sets up the CNC nailing tab with a fixed tag, the same localized sheathing CNC nailing caption
 * for tab and group box, and CNC_Nailing_Tab1 images from the CNC folder.
 */
using VelnoRex.Common.Extensions;
using VelnoRex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using System.Xml.Serialization;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class CncNailingTab : MouseMoveChangeImageTabBase {
public CncNailingTab() {
TAG = "CncNailingTab";
DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
GroupBoxDisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
BaseImagePath = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
BaseImageName = "CNC_Nailing_Tab1";
// Must come after the two image assignments, because the default 2D and 3D paths are built from
// BaseImagePath and BaseImageName.
SetDefaultImages();
}
}
}
