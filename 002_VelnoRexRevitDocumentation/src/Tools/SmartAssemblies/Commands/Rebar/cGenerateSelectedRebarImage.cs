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
        return new FilteredElementCollector(doc, uiApp.ActiveUIDocument.Selection.GetElementIds()).OfClass(typeof(Rebar)).Cast<Rebar>();
    }
}
