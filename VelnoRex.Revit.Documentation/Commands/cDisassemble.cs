/*
 * Only selected assemblies are handled, never all of the document's, and an empty selection ends
 * as Cancelled after SelectedOrTell has shown its message.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies;

namespace VelnoRex.Revit.Documentation.Commands;

/// <summary>
/// Deletes the selected assemblies' views and sheet and disassembles them.
/// </summary>
public class cDisassemble : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var assemblies = AssemblyViews.SelectedOrTell(uiApp.ActiveUIDocument, GetType().Name);
        if (assemblies.Count == 0)
        {
            return Result.Cancelled;
        }

        foreach (var assembly in assemblies)
        {
            // Views and sheet are found by their link to this assembly's id, so they are deleted
            // before Disassemble removes the assembly.
            AssemblyViews.DeleteViews(assembly);
            assembly.Disassemble();
        }

        return Result.Succeeded;
    }
}
