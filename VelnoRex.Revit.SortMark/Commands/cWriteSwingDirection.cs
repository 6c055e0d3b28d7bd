using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Writes "Left" or "Right" into the doors' swing parameter: each hand flip, facing flip or mirroring swaps the hand.
/// </summary>
public class cWriteSwingDirection : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        var doors = SortMarkElements.SelectedOrInActiveView(uiApp.ActiveUIDocument).OfType<FamilyInstance>()
            .Where(e => e.Category?.BuiltInCategory == BuiltInCategory.OST_Doors);
        foreach (var door in doors)
        {
            var swapped = door.HandFlipped ^ door.FacingFlipped ^ door.Mirrored;
            door.LookupParameter(settings.SwingParameter)?.Set(swapped ? "Left" : "Right");
        }

        return Result.Succeeded;
    }
}
