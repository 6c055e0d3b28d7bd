/*
 * Reads the settings. Then, for the selected elements, or for every family instance in the active
 * view when none are selected, it writes the location X and Y through SetNumber.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Writes each element's location X and Y into the settings' coordinate parameters.
/// </summary>
public class cCalculateCoordinates : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        foreach (var element in SortMarkElements.SelectedOrInActiveView(uiApp.ActiveUIDocument))
        {
            var position = SortMarkElements.Position(element);
            // Elements without a location point or location curve get nothing written.
            if (position != null)
            {
                SortMarkElements.SetNumber(element, settings.XParameter, position.X);
                SortMarkElements.SetNumber(element, settings.YParameter, position.Y);
            }
        }

        return Result.Succeeded;
    }
}
