/*
 * Plain tree tab that takes its tag and caption from the caller, with no mouse-driven image
 * handling.
 */
using VelnoRex.CommonControls.UI.TreeConfiguration.Classes;
using VelnoRex.Wpf.Extensions.Base;
using MappGeneratorApp.VM.HelpressClasses;
using VelnoRex.Common.Extensions;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs {
public class TreeWindowTab : TreeViewTabProviderBase {
public TreeWindowTab(string displayName, string tag) {
TAG = tag;
DisplayName = displayName;
}
}
}
