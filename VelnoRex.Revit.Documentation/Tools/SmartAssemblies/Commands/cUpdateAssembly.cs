using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Recreates the views and sheet of the selected assemblies (all when none is selected).
/// </summary>
public class cUpdateAssembly : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        foreach (var assembly in AssemblyViews.Selected(uiApp.ActiveUIDocument, true))
        {
            AssemblyViews.Create(assembly);
        }

        return Result.Succeeded;
    }
}
