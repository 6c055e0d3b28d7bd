/*
 * Collects a view's non-type element ids once, then tests elements against that list; unanswerable
 * cases count as allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.SmartAssemblies.ALBEZO.ToExtensions;

public class ViewBoxFilter
{
    private readonly List<ElementId> _visibleIds;

    public ViewBoxFilter(View v)
    {
        try
        {
            _visibleIds = new FilteredElementCollector(v.Document, v.Id).WhereElementIsNotElementType().ToElementIds()
                .ToList();
        }
        catch
        {
            // ignored
        }
    }

    public bool Allow(Element element)
    {
        try
        {
            // A null element, or a list left null by a failed collection, ends in true.
            if (element != null) return _visibleIds.Contains(element.Id);
        }
        catch
        {
            // ignored
        }

        return true;
    }
}
