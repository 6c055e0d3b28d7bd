/*
 * Adds a form method that forwards a wall and its joined and master walls, plus dimension data, to
 * the statically imported wall-end lookup.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

using VelnoRex.Revit.SmartDimensions.ControlClasses;

using static VelnoRex.Revit.SmartDimensions.WallAment.WallCategory;


#pragma warning disable CS8602

namespace VelnoRex.Revit.SmartDimensions.Forms;

public partial class FormCategoryShowDataForm : System.Windows.Forms.Form
{
    private void FindWallEndsOrConnectingWallsOuterFaces(Wall theOneWall, 
        List<Wall> joinedWalls, DimensionedElement dimTheOneWall, XYZ oneStart, 
        List<DimensionedElement> dimensionElements, Line myLine, XYZ oneEnd, 
                List<Wall> masterWalls)
    {
        // The callee takes dimensionElements by ref, but that ref is this parameter, so only
        // changes to the existing list reach the caller. Note that myLine moves ahead of oneStart
        // and oneEnd here.
        GetWallEndsOrConnectingWallsOuterFaces(theOneWall, 
            joinedWalls, dimTheOneWall, ref dimensionElements, myLine, oneStart,
            oneEnd, masterWalls);
    }
}
