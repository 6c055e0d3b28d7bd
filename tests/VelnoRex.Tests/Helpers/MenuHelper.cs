using System.Linq;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.Core;

namespace VelnoRex.Tests.Helpers;

/// <summary>Runs a Documentation menu entry by its header, as the menu window's button does.</summary>
public static class MenuHelper
{
    public static void Run(IMovableMenuViewMainVM menu, string header, UIApplication uiApp) =>
        menu.CreateTaskActions().First(a => a.HeaderSubMenuItem == header).Action(uiApp);
}
