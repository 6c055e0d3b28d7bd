using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Revit.Documentation.UI.Views.SmartAssemblies;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Revit.SmartAssemblies;

namespace VelnoRex.Revit.Documentation.Commands.AddModifyElements;

/// <summary>
/// The modeless list of the document's assemblies (name, configuration, member count); choosing a row selects that
/// assembly in the model, in the host's API context. Disposed is true while no list is open.
/// </summary>
public class ManageAssembliesAsyncVM : AsyncMainViewModel
{
    private static bool _disposed = true;
    private readonly ActionExecutor _actionExecutor;
    private ManageAssembliesRow _selected;
    private object _content;

    public ManageAssembliesAsyncVM(UIApplication uiApp)
    {
        _actionExecutor = new ActionExecutor(uiApp);
        _disposed = false;
        Title = Localization.GetString("ManageAssemblies");
        Rows = new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(AssemblyInstance)).Cast<AssemblyInstance>()
            .Select(a => new ManageAssembliesRow
            {
                Id = a.Id,
                Name = a.AssemblyTypeName,
                Configuration = AssemblyViews.ConfigurationOf(a).Name,
                MemberCount = a.GetMemberIds().Count,
            })
            .ToList();
    }

    public static bool Disposed => _disposed;

    public List<ManageAssembliesRow> Rows { get; }

    public ManageAssembliesRow Selected
    {
        get => _selected;
        set
        {
            _selected = value;
            if (value != null)
            {
                _actionExecutor.Execute(app => app.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { value.Id }));
            }
        }
    }

    /// <summary>
    /// The list's view, made when the window first shows it.
    /// </summary>
    public override object Content => _content ??= new ManageAssembliesView { DataContext = this };

    public override void Dispose()
    {
        _disposed = true;
    }
}
