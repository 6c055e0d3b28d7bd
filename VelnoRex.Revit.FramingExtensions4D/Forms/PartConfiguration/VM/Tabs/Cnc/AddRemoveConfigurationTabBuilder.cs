/*
 * Fluent builder that gathers a tag, caption, inner image, data context and add and remove
 * callbacks, then hands them to a new TreeViewTabProviderWithAddRemove in Build. Each setter
 * stores its argument and returns the same builder, so calls chain from InitNew in any order.
 * Values never set keep their field defaults.
 */
using VelnoRex.CommonControls.UI.TreeConfiguration.Classes;
using VelnoRex.Common.Extensions;
using VelnoRex.Wpf.Extensions.EventsHandlers.WeakAction;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc {
public class AddRemoveConfigurationTabBuilder {
private string _tagName;
private string _displayName;
/// <summary>
/// Inner image Build uses when SetTabInnerImage is never called; a later call replaces it, even
/// with null.
/// </summary>
private string _tabInnerImage = @"pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\SidingNailing_Tab_2D.png";
private bool _tabOutterImageVisible;
private string _groupBoxDisplayName;
private WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
private WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
private object _dataContext;

public static AddRemoveConfigurationTabBuilder InitNew() {
return new AddRemoveConfigurationTabBuilder();
}

public AddRemoveConfigurationTabBuilder SetTagName(string tagName) {
_tagName = tagName;
return this;
}

public AddRemoveConfigurationTabBuilder SetDisplayName(string displayName) {
_displayName = displayName;
return this;
}

public AddRemoveConfigurationTabBuilder SetTabInnerImage(string tabInnerImage) {
_tabInnerImage = tabInnerImage;
return this;
}


public AddRemoveConfigurationTabBuilder SetAddTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action) {
_addTabAction = action;
return this;
}

public AddRemoveConfigurationTabBuilder SetRemoveTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action) {
_removeTabAction = action;
return this;
}

public AddRemoveConfigurationTabBuilder SetDataContext(object dataContext) {
_dataContext = dataContext;
return this;
}

/// <summary>
/// Each call makes a fresh provider from the current fields, so one builder can yield several tabs
/// sharing the same callbacks and data context object.
/// </summary>
public TreeViewTabProviderWithAddRemove Build() {
return new TreeViewTabProviderWithAddRemove(_addTabAction, _removeTabAction) {
TAG = _tagName,
DisplayName = _displayName,
TabInnerImage = _tabInnerImage,
TabOutterImageVisible = _tabOutterImageVisible,
GroupBoxDisplayName = _groupBoxDisplayName,
Data = _dataContext
};
}
}
}
