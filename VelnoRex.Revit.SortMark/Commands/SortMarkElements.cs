using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// What the SortMark commands share: the elements they work on, element positions, numbering and number writing.
/// </summary>
internal static class SortMarkElements
{
    /// <summary>
    /// The selected elements, or every family instance in the active view when nothing is selected.
    /// </summary>
    public static IList<Element> SelectedOrInActiveView(UIDocument uiDoc)
    {
        var doc = uiDoc.Document;
        var ids = uiDoc.Selection.GetElementIds();
        if (ids.Count > 0)
        {
            return ids.Select(doc.GetElement).ToList();
        }

        return new FilteredElementCollector(doc, doc.ActiveView.Id).OfClass(typeof(FamilyInstance)).ToElements();
    }

    /// <summary>
    /// The element's location point, or its location curve's middle; null when it has no location.
    /// </summary>
    public static XYZ Position(Element element)
    {
        return element.Location switch
        {
            LocationPoint point => point.Point,
            LocationCurve curve => curve.Curve.Evaluate(0.5, true),
            _ => null,
        };
    }

    /// <summary>
    /// Writes prefix + running number into the parameter of the elements that have it, ordered by X, then Y.
    /// </summary>
    public static void Number(IEnumerable<Element> elements, string parameterName, string prefix, int startNumber)
    {
        var number = startNumber;
        foreach (var parameter in elements
                     .Where(e => e.LookupParameter(parameterName) != null)
                     .OrderBy(e => Position(e)?.X ?? 0)
                     .ThenBy(e => Position(e)?.Y ?? 0)
                     .Select(e => e.LookupParameter(parameterName)))
        {
            parameter.Set(prefix + number++);
        }
    }

    /// <summary>
    /// Writes the value into the element's parameter of that name: as a number into a number parameter, as text
    /// into a text parameter. An element without the parameter is left as it is.
    /// </summary>
    public static void SetNumber(Element element, string parameterName, double value)
    {
        var parameter = element.LookupParameter(parameterName);
        if (parameter?.StorageType == StorageType.Double)
        {
            parameter.Set(value);
        }
        else
        {
            parameter?.Set(value.ToString("0.###", CultureInfo.InvariantCulture));
        }
    }
}
