// Revit stand-in (not Autodesk's code): parameters bound to categories; a bound parameter is on every element of those categories, present and added later.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CategorySet : List<Category>
    {
        public bool Insert(Category category)
        {
            if (Contains(category)) return false;
            Add(category);
            return true;
        }
    }

    public abstract class Binding
    {
    }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories; }

        public CategorySet Categories { get; set; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>The document's bindings, by parameter name.</summary>
    public class BindingMap
    {
        private readonly Document _document;
        private readonly Dictionary<string, ElementBinding> _bindings = new Dictionary<string, ElementBinding>();

        internal BindingMap(Document document) { _document = document; }

        public bool Contains(Definition key) => _bindings.ContainsKey(key.Name);

        /// <summary>Binds the parameter and adds it to the elements of the binding's categories; false when it is bound already.</summary>
        public bool Insert(Definition key, Binding item)
        {
            _document.CheckModifiable();
            if (Contains(key)) return false;
            _bindings[key.Name] = (ElementBinding)item;
            foreach (var element in _document.Elements) AddBoundParameters(element);
            return true;
        }

        internal T AddBoundParameters<T>(T element) where T : Element
        {
            foreach (var binding in _bindings.Where(b => b.Value.Categories.Contains(element.Category)))
                element.AddParameter(binding.Key, StorageType.String).IsShared = true;
            return element;
        }
    }

    public partial class Document
    {
        private BindingMap _parameterBindings;

        public BindingMap ParameterBindings => _parameterBindings ??= new BindingMap(this);
    }
}
