using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;

/// <summary>
///     Проверяет два отрезка на параллельность их направлений
/// </summary>
public class ParallelLinesDirectionEqualityComparer : IEqualityComparer<Line>
{
    /// <summary>
    ///     Основной конструктор
    /// </summary>
    public ParallelLinesDirectionEqualityComparer()
    {
        // Runs at construction so the comparer works without a separate Initialize call.
        Initialize();
    }

    /// <summary>
    ///     Сравнивает векторы на параллельность без учёта их длины
    /// </summary>
    private IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

    /// <summary>
    ///     Инициализация компаратора
    /// </summary>
    public void Initialize()
    {
        _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer();
    }

    /// <summary>
    ///     Проверяет два отрезка на параллельность их направлений
    /// </summary>
    /// <param name="line1">Первый отрезок</param>
    /// <param name="line2">Второй отрезок</param>
    /// <returns>
    ///     True: Направления отрезков паралелльны
    ///     False: Направления отрезков не паралелльны
    /// </returns>
    public bool Equals(Line line1, Line line2)
    {
        // A null line throws here, since Direction is read before any comparison.
        return _parallelVectorEqualityComparer.Equals(line1.Direction, line2.Direction);
    }

    /// <summary>
    ///     Хэш код для направления отрезка
    /// </summary>
    /// <param name="line">Отрезок</param>
    /// <returns>Хэш код для направления отрезка</returns>
    public int GetHashCode(Line line)
    {
        // Hashes through the same vector comparer that Equals uses, so lines it treats as parallel
        // get equal hash codes, as hash-based sets and grouping require.
        return _parallelVectorEqualityComparer.GetHashCode(line.Direction);
    }
}
