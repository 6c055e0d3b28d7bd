using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.Extentions.Common.Controls.SortGrids;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Names the grids in order (1, 2, 3... along X; A, B, C... along Y).
/// </summary>
public class cSortGrids : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        AutoSortGrids.SortGrids(doc);
        return Result.Succeeded;
    }
}
