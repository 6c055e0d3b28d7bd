/*
 * Makes each search around the host run at most once per instance. The first call passes to the
 * base search and stores its results as a list, and later calls return that list. Later call
 * arguments are ignored, so one instance suits only one set of search inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.InsertExtensions.Model.Base;
using VelnoRex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using Autodesk.Revit.UI;
using VelnoRex.Revit.InsertExtensions.Searching.ElementSearchers;

namespace VelnoRex.Revit.InsertExtensions.Model
{
    public class CachedIntersectionFinder : IntersectionsFinder
    {
        /// <summary>
        /// Null means not yet searched; an empty result is stored as an empty list and is not
        /// searched again.
        /// </summary>
        private List<Tuple<Element, Transform, Line, XYZ, Line>> _cachedAroundElements = null;
        private List<Tuple<Element, Transform>> _cachedAroundElementsLight = null;

        public CachedIntersectionFinder(ElementHost elementHost,
            SDRule rule, IElementSearcher elementSearcher = null)
            : base(elementHost, rule, elementSearcher)
        {

        }

        protected override IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
        {
            if (_cachedAroundElements == null)
            {
                // ToList runs the base query now, so callers get stored results instead of a
                // deferred query.
                _cachedAroundElements = base.GetIntesectingElements(intersectionLine, elementPlanes, intersectionSearchDirections).ToList();
            }

            return _cachedAroundElements;
        }

        protected override IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
        {
            if (_cachedAroundElementsLight == null)
            {
                _cachedAroundElementsLight = base.GetIntersectingElementsLight().ToList();
            }

            return _cachedAroundElementsLight;
        }
    }
}
