/*
 * Handles each family instance among the selected elements, or in the active view when nothing is
 * selected. It lists which of hand flipped, facing flipped and mirrored hold, joins them with
 * commas, and writes that text into the flip state parameter named in the settings.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Writes the family instances' flip and mirror state as text into the settings' flip state parameter.
/// </summary>
public class cWriteHandFlipOrientation : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        foreach (var instance in SortMarkElements.SelectedOrInActiveView(uiApp.ActiveUIDocument).OfType<FamilyInstance>())
        {
            var states = new List<string>();
            if (instance.HandFlipped)
            {
                states.Add("Hand flipped");
            }

            if (instance.FacingFlipped)
            {
                states.Add("Facing flipped");
            }

            if (instance.Mirrored)
            {
                states.Add("Mirrored");
            }

            // A hand-flipped, mirrored instance gets "Hand flipped, Mirrored". Instances without
            // the parameter are skipped.
            instance.LookupParameter(settings.FlipStateParameter)?.Set(states.Any() ? string.Join(", ", states) : "Not flipped");
        }

        return Result.Succeeded;
    }
}
