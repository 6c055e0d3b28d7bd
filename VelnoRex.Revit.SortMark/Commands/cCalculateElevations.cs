/*
 * Takes the same elements as the coordinate command and writes each one's location Z. For a curve
 * this is the Z of its middle point. The value is written as a number or as text, depending on the
 * parameter's storage type.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Writes each element's location Z into the settings' elevation parameter.
/// </summary>
public class cCalculateElevations : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        foreach (var element in SortMarkElements.SelectedOrInActiveView(uiApp.ActiveUIDocument))
        {
            var position = SortMarkElements.Position(element);
            if (position != null)
            {
                SortMarkElements.SetNumber(element, settings.ElevationParameter, position.Z);
            }
        }

        return Result.Succeeded;
    }
}
