using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Makes one assembly of the selected elements (those in no assembly yet), records the default configuration on it,
/// creates its views and sheet, and selects it.
/// </summary>
public class cCreateAssembly : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var uiDoc = uiApp.ActiveUIDocument;
        var doc = uiDoc.Document;
        var members = uiDoc.Selection.GetElementIds().Select(doc.GetElement)
            .Where(e => e.Category != null && !(e is ElementType) && !(e is View) && !(e is AssemblyInstance) && !e.ViewSpecific
                        && e.AssemblyInstanceId == ElementId.InvalidElementId)
            .ToList();
        if (members.Count == 0)
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageSelectElementsToAssemble"));
            return Result.Cancelled;
        }

        var assembly = AssemblyViews.Assemble(doc, new[] { members }, SmartAssembliesSettings.Load().Default)[0];
        uiDoc.Selection.SetElementIds(new[] { assembly.Id });
        return Result.Succeeded;
    }
}
