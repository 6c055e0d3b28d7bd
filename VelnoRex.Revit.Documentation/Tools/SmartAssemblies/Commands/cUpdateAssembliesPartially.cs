using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Creates only the views (and sheet) the selected assemblies (all when none is selected) lack.
/// </summary>
public class cUpdateAssembliesPartially : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        foreach (var assembly in AssemblyViews.Selected(uiApp.ActiveUIDocument, true))
        {
            AssemblyViews.Create(assembly, true);
        }

        return Result.Succeeded;
    }
}
