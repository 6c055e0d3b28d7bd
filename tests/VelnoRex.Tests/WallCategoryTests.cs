/*
 * This test checks `WallCategory.GetWallEndsOrConnectingWallsOuterFaces` on three walls of width 2
 * along a dimension line at y=-5. The collinear wall at the start counts as a free end, while the
 * perpendicular wall at the far end adds its outer face.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.SmartDimensions.ControlClasses;
using VelnoRex.Revit.SmartDimensions.WallAment;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

public class WallCategoryTests
{
    [Fact]
    public void A_corner_gives_the_joined_walls_outer_face_and_a_free_end_the_wall_end()
    {
        var m = new TestModel();
        var type = m.Add(new WallType { Width = 2 });
        Wall NewWall(XYZ a, XYZ b) => m.Add(new Wall { TypeId = type.Id, Location = new LocationCurve(Line.CreateBound(a, b)) });
        var wall = NewWall(XYZ.Zero, new XYZ(10, 0, 0));
        var corner = NewWall(new XYZ(10, 0, 0), new XYZ(10, 10, 0));
        var parallel = NewWall(new XYZ(-10, 0, 0), XYZ.Zero);
        var dimWall = new DimensionedElement(wall, new XYZ(5, -5, 0));
        var entries = new List<DimensionedElement> { dimWall };

        // The reference points run from the start (0,0,0) to the end (10,0,0), and the last
        // argument is an empty list of walls.
        WallCategory.GetWallEndsOrConnectingWallsOuterFaces(wall, new List<Wall> { parallel, corner }, dimWall, ref entries,
            Line.CreateBound(new XYZ(20, -5, 0), new XYZ(-5, -5, 0)), XYZ.Zero, new XYZ(10, 0, 0), new List<Wall>());

        // The collinear `parallel` wall adds no entry, while `corner` is appended after the
        // dimensioned wall.
        Assert.Equal(new[] { wall, corner }, entries.Select(e => e.Element));
        Assert.True(entries[0].Point.IsAlmostEqualTo(new XYZ(0, -5, 0)));
        // The corner wall's axis is at x=10 and half its width of 2 is 1, so its outer face
        // projects onto the line at x=11.
        Assert.True(entries[1].Point.IsAlmostEqualTo(new XYZ(11, -5, 0)));
    }
}
