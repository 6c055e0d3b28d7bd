/*
 * Checks that DocumentationApp.OnStartup succeeds and adds a "Documentation Menu" button to a
 * panel. Also checks that the Documentation menu view model lists its six menus, lists the Views
 * menu's entries in order, and sets the shared frame host type.
 */
using System.Linq;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingExtensions4D;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

/// <summary>The Documentation start and its menu. A missing component is SortMarkStartTests' package probe: the check's
/// failure shows a message box, so OnStartup's Failed result cannot run headless.</summary>
[Collection("AppDomain")]
public class DocumentationStartTests
{
    [Fact]
    public void OnStartup_with_the_package_succeeds_and_adds_the_menu_button()
    {
        var app = new UIControlledApplication();
        Assert.Equal(Result.Succeeded, new DocumentationApp().OnStartup(app));
        Assert.Contains(app.Panels.SelectMany(p => p.GetItems()), i => i.ItemText == "Documentation Menu");
    }

    [Fact]
    public void Menu_lists_the_six_menus_and_the_views_entries_and_sets_the_frame_host_type()
    {
        // Presetting WallFrame shows that the menu's constructor itself switches the process-wide
        // value to ElementOrView.
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.WallFrame;
        using var menu = new DocumentationMenuViewModel(new TestModel().UiApp);
        Assert.Equal(FrameHostType.ElementOrView, GLOBAL_STATE.FRAME_HOST_TYPE);
        Assert.Equal(new[] { "Views", "Sheets", "Numbering & Tags", "Images", "Legends & Data", "Assembly Views" }, menu.Menus.Select(m => m.Title));
        Assert.Equal(new[]
        {
            "Create Single-Element Views", "Create Multi-Element Views", "Views Configuration",
            "Update Single-Element Views", "Update Multi-Element Views", "Delete Single-Element Views",
        }, menu.Menus.Single(m => m.Title == "Views").CreateTaskActions().Select(a => a.HeaderSubMenuItem));
    }
}
