/*
 * Base for tree tabs whose pictures change as the mouse moves over captions. Subclasses set
 * BaseImagePath and BaseImageName and then call SetDefaultImages, which writes the 2D file to
 * TabInnerImage and the 3D file to TabOutterImage. MouseEnterCommand receives a UiGroupCaption
 * whose suffixes select variant files, and MouseLeaveCommand restores the defaults. Every path
 * first goes through GetBaseImagePath, which may swap the Images resource folder based on host
 * type and IsSteelTool.
 */
using System;
using System.Windows.Input;
using VelnoRex.CommonControls.UI.TreeConfiguration.Classes;
using VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using VelnoRex.Wpf.Extensions.Base;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;
using ConfiguratorBase.VM.Helpers;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs {
public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove {
private ICommand _mouseEnterCommand;
private ICommand _mouseLeaveCommand;
public int SelectedTypeTabIndex { get; set; }
/// <summary>
/// Folder URI ending in a separator, since file names are appended directly. It must not be null,
/// because GetBaseImagePath calls Contains on it.
/// </summary>
public string BaseImagePath = "";
public string BaseImageName = "";

public MouseMoveChangeImageTabBase() : base(null, null) { }


public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction) : base(addTabAction, removeTabAction) { }

/// <summary>
/// For BaseImageName Sheathing_LayoutTree_Tab1 this yields Sheathing_LayoutTree_Tab1_3D.png and
/// Sheathing_LayoutTree_Tab1_2D.png under the resolved folder.
/// </summary>
public void SetDefaultImages() {
SetSecondaryImage("");
SetPrimaryImage("");
}

private void SetSecondaryImage(string imageSuffix) {
if(!string.IsNullOrWhiteSpace(imageSuffix)) {
// Suffix A gives Name_3D_A.png; a blank or whitespace suffix gives Name_3D.png.
TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D_" + imageSuffix + ".png";
}
else {
TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D.png";
}
}

private string GetBaseImagePath() {
// This is the prefix Replace swaps out, with backslashes as in the subclass paths. For example, a
// Default host with a steel tool turns ...Resources\Images\Tabs\CNC\ into
// ...Resources\ImagesM\Tabs\CNC\.
var baseImageFraming = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images";
if(BaseImagePath.Contains("NonSheathingParts")) {
baseImageFraming = "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images";
// Any host type other than Default picks a floor folder: metal when IsSteelTool is true, wood
// otherwise.
if(GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE.Default) {
if(GLOBAL_STATE.IsSteelTool()) {
return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal");
}

return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood");
}
// A Default host without a steel tool falls through to the unchanged BaseImagePath, in both
// branches.
if(GLOBAL_STATE.IsSteelTool()) {
return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM");
}
}
else {
if(GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE.Default) {
if(GLOBAL_STATE.IsSteelTool()) {
return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal");
}
return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood");
}

if(GLOBAL_STATE.IsSteelTool()) {
return BaseImagePath.Replace(baseImageFraming, "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM");
}
}
return BaseImagePath;
}

private void SetPrimaryImage(string imageSuffix) {
if(!string.IsNullOrWhiteSpace(imageSuffix)) {
TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D_" + imageSuffix + ".png";
}
else {
TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D.png";
}
}

/// <summary>
/// Kept out of XML serialization. The command is created on the first get, and a set replaces it.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public ICommand MouseEnterCommand {
get {
if(_mouseEnterCommand == null) {
_mouseEnterCommand = new RelayCommandWithRS(MouseEnter);
}
return _mouseEnterCommand;
}
set { _mouseEnterCommand = value; }
}

[System.Xml.Serialization.XmlIgnore]
public ICommand MouseLeaveCommand {
get {
if(_mouseLeaveCommand == null) {
_mouseLeaveCommand = new RelayCommandWithRS(MouseLeave);
}
return _mouseLeaveCommand;
}
set { _mouseLeaveCommand = value; }
}

private void MouseEnter(object param) {
// Any exception while building paths is caught and dropped, so whatever images were already set
// remain.
try {
// Only a UiGroupCaption changes images; null or any other parameter leaves the current pictures.
if(param != null) {
var caption = param as UiGroupCaption;
if(caption != null) {
// Each side is chosen on its own, so a caption can give a 2D variant while its 3D picture falls
// back to the default.
if(!string.IsNullOrWhiteSpace(caption.DisplayImage)) {
SetPrimaryImage(caption.DisplayImage);
}
else {
SetPrimaryImage("");
}

if(!string.IsNullOrWhiteSpace(caption.DisplayImageSecondary)) {
SetSecondaryImage(caption.DisplayImageSecondary);
}
else {
SetSecondaryImage("");
}
}
}
}
catch(Exception) { }
}

private void MouseLeave(object param) {
SetDefaultImages();
}
}
}
