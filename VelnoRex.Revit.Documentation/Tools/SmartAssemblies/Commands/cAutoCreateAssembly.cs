using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Makes an assembly, with the default configuration's views, of each element of that configuration's categories
/// that is in no assembly.
/// </summary>
public class cAutoCreateAssembly : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var doc = uiApp.ActiveUIDocument.Document;
        var configuration = SmartAssembliesSettings.Load().Default;
        var elements = new FilteredElementCollector(doc).WhereElementIsNotElementType()
            .Where(e => e.Category != null && configuration.Categories.Contains(e.Category.BuiltInCategory) && e.AssemblyInstanceId == ElementId.InvalidElementId)
            .ToList();
        AssemblyViews.Assemble(doc, elements.Select(e => new List<Element> { e }), configuration);
        return Result.Succeeded;
    }
}
