using System;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Writes the plan angle of each family instance's facing direction (degrees from X, 0-360) into the settings'
/// orientation parameter.
/// </summary>
public class cWriteOrientation : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        foreach (var instance in SortMarkElements.SelectedOrInActiveView(uiApp.ActiveUIDocument).OfType<FamilyInstance>())
        {
            var facing = instance.FacingOrientation;
            var degrees = Math.Atan2(facing.Y, facing.X) * 180 / Math.PI;
            SortMarkElements.SetNumber(instance, settings.OrientationParameter, (degrees + 360) % 360);
        }

        return Result.Succeeded;
    }
}
