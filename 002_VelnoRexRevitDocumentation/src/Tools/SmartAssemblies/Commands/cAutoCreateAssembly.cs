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
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var configuration = SmartAssembliesSettings.Load().Default;
        var elements = new FilteredElementCollector(doc).WhereElementIsNotElementType()
            .Where(e => e.Category != null && configuration.Categories.Contains(e.Category.BuiltInCategory) && e.AssemblyInstanceId == ElementId.InvalidElementId)
            .ToList();
        foreach (var element in elements)
        {
            var assembly = AssemblyInstance.Create(doc, new[] { element.Id }, element.Category.Id);
            AssemblyViews.Record(assembly, configuration);
            AssemblyViews.Create(assembly);
        }

        return Result.Succeeded;
    }
}
