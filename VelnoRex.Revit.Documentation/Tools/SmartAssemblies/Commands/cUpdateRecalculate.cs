using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Keeps only the members of the selected assemblies (all when none is selected) still in the model and recreates
/// their views; an assembly with no member left goes, with its views and sheet.
/// </summary>
public class cUpdateRecalculate : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        foreach (var assembly in AssemblyViews.Selected(uiApp.ActiveUIDocument, true))
        {
            var members = assembly.GetMemberIds();
            if (members.Count == 0)
            {
                AssemblyViews.DeleteViews(assembly);
                doc.Delete(assembly.Id);
                continue;
            }

            assembly.SetMemberIds(members);
            AssemblyViews.Create(assembly);
        }

        return Result.Succeeded;
    }
}
