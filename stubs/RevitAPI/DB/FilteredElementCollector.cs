// Revit stand-in (not Autodesk's code): filtering a document's elements, and the element filters the project names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _items;
        private bool _filtered;

        public FilteredElementCollector(Document document)
        {
            _items = document.Elements.ToList();
        }

        /// <summary>The elements the view shows: not types, not owned by another view, not hidden in it, and inside its active crop box.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("viewId is not a view.");
            _items = document.Elements.Where(e => view.Shows(e)).ToList();
        }

        /// <summary>The elements of the link's model that the host document's view shows, placed by the link's transform.</summary>
        public FilteredElementCollector(Document hostDocument, ElementId viewId, ElementId linkId)
        {
            var view = hostDocument.GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("viewId is not a view.");
            var link = hostDocument.GetElement(linkId) as RevitLinkInstance ?? throw new Exceptions.ArgumentException("linkId is not a link instance.");
            _items = link.GetLinkDocument().Elements.Where(e => view.Shows(e, link.GetTotalTransform())).ToList();
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            if (elementIds.Count == 0) throw new Exceptions.ArgumentException("The input elementIds is empty.");
            _items = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        /// <summary>
        /// Any type is accepted here, as it is by ElementClassFilter below; Revit throws for types
        /// it cannot filter natively, such as DetailLine.
        /// </summary>
        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.Category?.BuiltInCategory == category);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);
        public FilteredElementCollector WhereElementIsViewIndependent() => Where(e => !e.ViewSpecific);
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);

        private FilteredElementCollector Where(Func<Element, bool> predicate)
        {
            _items = _items.Where(predicate).ToList();
            _filtered = true;
            return this;
        }

        /// <summary>The elements, which Revit hands out only once a filter is applied.</summary>
        private IEnumerable<Element> Items => _filtered ? _items
            : throw new Exceptions.InvalidOperationException("The collector does not have a filter applied. Extraction or iteration of elements is not permitted without a filter.");

        public IList<Element> ToElements() => Items.ToList();
        public ICollection<ElementId> ToElementIds() => Items.Select(e => e.Id).ToList();
        public Element FirstElement() => Items.FirstOrDefault();
        public ElementId FirstElementId() => Items.FirstOrDefault()?.Id ?? ElementId.InvalidElementId;
        public IEnumerator<Element> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
        public bool PassesFilter(Document document, ElementId id) => PassesFilter(document.GetElement(id));
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;
        public ElementClassFilter(Type type) { _type = type; }
        public override bool PassesFilter(Element element) => _type.IsInstanceOfType(element);
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> _filters;
        public LogicalOrFilter(IList<ElementFilter> filters) { _filters = filters.ToList(); }
        public override bool PassesFilter(Element element) => _filters.Any(f => f.PassesFilter(element));
    }

    public class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool _inverted;
        public ElementIsElementTypeFilter(bool inverted = false) { _inverted = inverted; }
        public override bool PassesFilter(Element element) => (element is ElementType) != _inverted;
    }
}
