using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartDimensions.ControlClasses;

namespace VelnoRex.Revit.SmartDimensions.WallAment;

public static class WallCategory
{
    private const double Tolerance = 1e-6;

    /// <summary>
    /// Replaces the wall's own entry with one entry for each of its ends along the dimension line:
    /// where a joined wall meets that end, the face of the joined wall on the far side from the wall;
    /// otherwise the wall's end itself. Master walls are dimensioned on their own and walls parallel to
    /// the line have no face across it, so neither counts as a joined wall here. The list is changed in
    /// place.
    /// </summary>
    public static void GetWallEndsOrConnectingWallsOuterFaces(Wall theOneWall, List<Wall> joinedWalls,
        DimensionedElement dimTheOneWall, ref List<DimensionedElement> dimensionElements, Line myLine,
        XYZ oneStart, XYZ oneEnd, List<Wall> masterWalls)
    {
        dimensionElements.Remove(dimTheOneWall);
        var start = ParameterOnLine(myLine, oneStart);
        var end = ParameterOnLine(myLine, oneEnd);
        dimensionElements.Add(EndOrJoinedWallFace(theOneWall, joinedWalls, masterWalls, myLine, oneStart, start, Math.Sign(start - end)));
        dimensionElements.Add(EndOrJoinedWallFace(theOneWall, joinedWalls, masterWalls, myLine, oneEnd, end, Math.Sign(end - start)));
    }

    /// <summary>
    /// The joined wall's location line crosses the dimension line at c; its face away from the wall
    /// lies half its width further out, stretched by the angle between the two lines.
    /// </summary>
    private static DimensionedElement EndOrJoinedWallFace(Wall wall, List<Wall> joinedWalls, List<Wall> masterWalls,
        Line line, XYZ wallEnd, double endParameter, int outward)
    {
        foreach (var joined in joinedWalls)
        {
            if (joined.Id == wall.Id || masterWalls.Contains(joined) ||
                !((joined.Location as LocationCurve)?.Curve is Line joinedLine))
            {
                continue;
            }

            var sine = Cross(line.Direction, joinedLine.Direction);
            if (Math.Abs(sine) < Tolerance || joinedLine.Distance(wallEnd) > (joined.Width + wall.Width) / 2 + Tolerance)
            {
                continue;
            }

            var c = Cross(joinedLine.Origin - line.Origin, joinedLine.Direction) / sine;
            return new DimensionedElement(joined, PointOnLine(line, c + outward * joined.Width / 2 / Math.Abs(sine)));
        }

        return new DimensionedElement(wall, PointOnLine(line, endParameter));
    }

    private static double ParameterOnLine(Line line, XYZ point) => (point - line.Origin).DotProduct(line.Direction);

    private static XYZ PointOnLine(Line line, double parameter) => line.Origin + line.Direction * parameter;

    /// <summary>The plan (Z) component of the cross product.</summary>
    private static double Cross(XYZ a, XYZ b) => a.X * b.Y - a.Y * b.X;
}
