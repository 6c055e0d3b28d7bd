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

        public FilteredElementCollector(Document document)
        {
            _items = document.Elements.ToList();
        }

        /// <summary>The elements the view shows: not types, not owned by another view, not hidden in it, and inside its active crop box.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View ?? throw new ArgumentException("viewId is not a view.");
            _items = document.Elements.Where(e => view.Shows(e)).ToList();
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            _items = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.Category?.BuiltInCategory == category);
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => Where(e => e.Category?.Id == categoryId);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);
        public FilteredElementCollector WhereElementIsViewIndependent() => Where(e => !e.ViewSpecific);
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);
        public FilteredElementCollector Excluding(ICollection<ElementId> ids) => Where(e => !ids.Contains(e.Id));

        private FilteredElementCollector Where(Func<Element, bool> predicate)
        {
            _items = _items.Where(predicate).ToList();
            return this;
        }

        public IList<Element> ToElements() => _items.ToList();
        public ICollection<ElementId> ToElementIds() => _items.Select(e => e.Id).ToList();
        public Element FirstElement() => _items.FirstOrDefault();
        public ElementId FirstElementId() => _items.FirstOrDefault()?.Id ?? ElementId.InvalidElementId;
        public int GetElementCount() => _items.Count();
        public IEnumerator<Element> GetEnumerator() => _items.GetEnumerator();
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

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory _category;
        public ElementCategoryFilter(BuiltInCategory category) { _category = category; }
        public ElementCategoryFilter(ElementId categoryId) { _category = (BuiltInCategory)categoryId.Value; }
        public override bool PassesFilter(Element element) => element?.Category?.BuiltInCategory == _category;
    }

    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly ICollection<BuiltInCategory> _categories;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) { _categories = categories; }
        public override bool PassesFilter(Element element) => element?.Category != null && _categories.Contains(element.Category.BuiltInCategory);
    }

    public class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool _inverted;
        public ElementIsElementTypeFilter(bool inverted = false) { _inverted = inverted; }
        public override bool PassesFilter(Element element) => (element is ElementType) != _inverted;
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly IList<ElementFilter> _filters;
        public LogicalOrFilter(ElementFilter a, ElementFilter b) { _filters = new List<ElementFilter> { a, b }; }
        public LogicalOrFilter(IList<ElementFilter> filters) { _filters = filters; }
        public override bool PassesFilter(Element element) => _filters.Any(f => f.PassesFilter(element));
    }

    public class LogicalAndFilter : ElementFilter
    {
        private readonly IList<ElementFilter> _filters;
        public LogicalAndFilter(ElementFilter a, ElementFilter b) { _filters = new List<ElementFilter> { a, b }; }
        public LogicalAndFilter(IList<ElementFilter> filters) { _filters = filters; }
        public override bool PassesFilter(Element element) => _filters.All(f => f.PassesFilter(element));
    }
}
