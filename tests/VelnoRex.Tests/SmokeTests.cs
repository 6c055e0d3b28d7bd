using Autodesk.Revit.DB;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

public class SmokeTests
{
    [Fact]
    public void Model_round_trip()
    {
        var m = new TestModel();
        var g = m.Add(new Grid { Location = new LocationCurve(Line.CreateBound(XYZ.Zero, new XYZ(0, 10, 0))) }, "Mark=A");
        Assert.Equal("A", TestModel.Param(g, "Mark"));
    }
}
