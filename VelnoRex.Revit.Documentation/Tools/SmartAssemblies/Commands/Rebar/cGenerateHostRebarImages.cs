using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SmartAssemblies.Commands.Rebar;

using Autodesk.Revit.DB.Structure;

/// <summary>
/// Images of the rebars whose host is one of the selected elements.
/// </summary>
public class cGenerateHostRebarImages : RebarImagesCommandBase
{
    protected override IEnumerable<Rebar> GetRebars(UIApplication uiApp, Document doc)
    {
        var hostIds = uiApp.ActiveUIDocument.Selection.GetElementIds();
        return new FilteredElementCollector(doc).OfClass(typeof(Rebar)).Cast<Rebar>().Where(r => hostIds.Contains(r.GetHostId()));
    }
}
