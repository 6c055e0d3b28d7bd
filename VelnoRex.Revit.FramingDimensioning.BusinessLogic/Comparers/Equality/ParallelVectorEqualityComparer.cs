using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;

/// <summary>
///     Сравнивает векторы на параллельность без учёта их длины и направления
/// </summary>
public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
{
    private const double Tolerance = 1e-6;

    public bool Equals(XYZ vector1, XYZ vector2)
    {
        return vector1.Normalize().CrossProduct(vector2.Normalize()).GetLength() < Tolerance;
    }

    /// <summary>
    ///     Parallel vectors share one unit direction, its sense chosen so the first non-zero coordinate is positive.
    /// </summary>
    public int GetHashCode(XYZ vector)
    {
        var unit = vector.Normalize();
        var first = Math.Abs(unit.X) > Tolerance ? unit.X : Math.Abs(unit.Y) > Tolerance ? unit.Y : unit.Z;
        if (first < 0) unit = unit.Negate();
        return (Math.Round(unit.X, 4), Math.Round(unit.Y, 4), Math.Round(unit.Z, 4)).GetHashCode();
    }
}
