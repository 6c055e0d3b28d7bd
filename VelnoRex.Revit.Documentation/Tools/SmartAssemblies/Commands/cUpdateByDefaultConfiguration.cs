using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Records the default configuration on the selected assemblies (all when none is selected) and recreates their views.
/// </summary>
public class cUpdateByDefaultConfiguration : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var configuration = SmartAssembliesSettings.Load().Default;
        foreach (var assembly in AssemblyViews.Selected(uiApp.ActiveUIDocument, true))
        {
            AssemblyViews.Record(assembly, configuration);
            AssemblyViews.Create(assembly);
        }

        return Result.Succeeded;
    }
}
