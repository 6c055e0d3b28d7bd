using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.FramingDimensioning.Plugin.Starts;

namespace VelnoRex.Revit.Documentation.UI.ViewModels;

/// <summary>
/// The Documentation menu: the six menus, sharing one settings-path injector, and their task actions.
/// </summary>
public class DocumentationMenuViewModel : IDisposable
{
    public DocumentationMenuViewModel(UIApplication uiApp)
    {
        UiApp = uiApp;
        var injector = new FramingSettingsPathsInjector();
        var openAsyncView = new OpenAsyncCollapsableSubView();
        Menus = new List<IMovableMenuViewMainVM>
        {
            new ViewsViewModel(injector),
            new SheetsViewModel(injector) { MyOpenAsyncView = openAsyncView },
            new NumberingAndTagsViewModel(uiApp, injector),
            new ImagesViewModel(injector),
            new LegendsAndDataViewModel(uiApp, injector),
            new AssemblyViewsViewModel(injector) { MyOpenAsyncView = openAsyncView },
        };
    }

    public UIApplication UiApp { get; }

    public List<IMovableMenuViewMainVM> Menus { get; }

    /// <summary>
    /// Each menu's title with its task actions grouped by the actions' names, as the window shows them.
    /// </summary>
    public IEnumerable<object> Sections =>
        Menus.Select(m => new { m.Title, Groups = m.CreateTaskActions().GroupBy(a => a.Name).ToList() }).ToList();

    /// <summary>
    /// Runs the entry with that header, as its button does; false when no menu has it.
    /// </summary>
    public bool Invoke(string header)
    {
        var action = Menus.SelectMany(m => m.CreateTaskActions()).FirstOrDefault(a => a.HeaderSubMenuItem == header);
        action?.Action(UiApp);
        return action != null;
    }

    public void Dispose()
    {
        foreach (var menu in Menus.OfType<IDisposable>())
        {
            menu.Dispose();
        }
    }
}
