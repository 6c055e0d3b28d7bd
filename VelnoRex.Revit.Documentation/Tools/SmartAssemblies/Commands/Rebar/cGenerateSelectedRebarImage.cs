/*
 * Supplies the selected elements that are rebars to the shared image command.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SmartAssemblies.Commands.Rebar;

using Autodesk.Revit.DB.Structure;

/// <summary>
/// Images of the selected rebars.
/// </summary>
public class cGenerateSelectedRebarImage : RebarImagesCommandBase
{
    protected override IEnumerable<Rebar> GetRebars(UIApplication uiApp, Document doc)
    {
        var ids = uiApp.ActiveUIDocument.Selection.GetElementIds();
        // With nothing selected no collector is built, and selected elements of other classes are
        // filtered out.
        return ids.Count == 0 ? Enumerable.Empty<Rebar>() : new FilteredElementCollector(doc, ids).OfClass(typeof(Rebar)).Cast<Rebar>();
    }
}
