/*
 * Supplies every rebar element in the document to the shared image command, so each one with
 * planar centerline curves gets an image.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SmartAssemblies.Commands.Rebar;

using Autodesk.Revit.DB.Structure;

/// <summary>
/// Images of every rebar in the document.
/// </summary>
public class cGenerateProjectRebarImages : RebarImagesCommandBase
{
    protected override IEnumerable<Rebar> GetRebars(UIApplication uiApp, Document doc)
    {
        return new FilteredElementCollector(doc).OfClass(typeof(Rebar)).Cast<Rebar>();
    }
}
