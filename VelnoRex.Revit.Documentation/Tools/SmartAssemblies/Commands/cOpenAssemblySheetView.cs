using System.Linq;
using Ac.Mui;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Makes the selected assembly's sheet the active view (outside a transaction, as view changes must be).
/// </summary>
public class cOpenAssemblySheetView : ExternalCommandBase
{
    public override Result StartExecute(UIApplication uiApp)
    {
        var assembly = AssemblyViews.Selected(uiApp.ActiveUIDocument, false).FirstOrDefault();
        var sheet = assembly == null ? null : AssemblyViews.SheetOf(assembly);
        if (sheet == null)
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageSelectAssemblyWithSheet"));
            return Result.Cancelled;
        }

        uiApp.ActiveUIDocument.ActiveView = sheet;
        return Result.Succeeded;
    }
}
