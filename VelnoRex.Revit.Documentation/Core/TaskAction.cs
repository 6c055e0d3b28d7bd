using System;
using Autodesk.Revit.UI;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;

namespace VelnoRex.Revit.Documentation.Core;

/// <summary>
/// A menu entry: the action its button runs, its header, its group name, its tooltip and its icon.
/// </summary>
public class TaskAction
{
    public TaskAction(Action<UIApplication> action, string headerSubMenuItem, string name, CustomTooltip customTooltip = null,
        string imageLocationSource = null, string imageLocationSize = "32")
    {
        Action = action;
        HeaderSubMenuItem = headerSubMenuItem;
        Name = name;
        CustomTooltip = customTooltip;
        ImageLocationSource = imageLocationSource;
        ImageLocationSize = imageLocationSize;
    }

    public Action<UIApplication> Action { get; }

    public string HeaderSubMenuItem { get; }

    public string Name { get; }

    public CustomTooltip CustomTooltip { get; }

    public string ImageLocationSource { get; }

    public string ImageLocationSize { get; }
}
