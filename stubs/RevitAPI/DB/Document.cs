// Revit stand-in (not Autodesk's code): a document holding its elements in memory, loaded from and saved to the plain XML model file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly List<Element> _elements = new List<Element>();
        private readonly Dictionary<long, Element> _byId = new Dictionary<long, Element>();
        private long _nextId = 1;
        private Transaction _transaction;
        private XElement _snapshot;

        public Document(Application application = null, string title = "Project1")
        {
            Application = application;
            Title = title;
        }

        public Application Application { get; internal set; }
        public string Title { get; set; }
        public string PathName { get; internal set; } = "";
        /// <summary>The document's own id, kept in the model file, on which its elements' UniqueIds rest (not Revit API).</summary>
        internal Guid Guid { get; private set; } = Guid.NewGuid();
        public bool IsFamilyDocument => false;
        public bool IsLinked { get; internal set; }
        public bool IsModifiable => _transaction != null;
        public bool IsReadOnly => false;
        public Settings Settings { get; } = new Settings();
        public View ActiveView { get; set; }

        /// <summary>Every element of the document, in the order they were added.</summary>
        public IReadOnlyList<Element> Elements => _elements;

        /// <summary>The selection the model file gives; the UIDocument starts from it.</summary>
        public List<ElementId> InitialSelection { get; } = new List<ElementId>();

        /// <summary>The picks the host queued (model file &lt;Pick/&gt; entries), handed out in order by Selection.PickObject.</summary>
        public Queue<ElementId> QueuedPicks { get; } = new Queue<ElementId>();

        internal HashSet<ElementId> Added { get; } = new HashSet<ElementId>();
        internal HashSet<ElementId> Modified { get; } = new HashSet<ElementId>();
        internal HashSet<ElementId> Deleted { get; } = new HashSet<ElementId>();

        public Element GetElement(ElementId id) => id != null && _byId.TryGetValue(id.Value, out var e) ? e : null;
        public Element GetElement(string uniqueId) => _elements.FirstOrDefault(e => e.UniqueId == uniqueId);
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);
        internal bool Contains(Element e) => _byId.TryGetValue(e.Id.Value, out var x) && ReferenceEquals(x, e);

        /// <summary>Adds a new element (the stand-in's creation path): it gets the next free id and the parameters bound to its category, and counts as added in the open transaction.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            CheckModifiable();
            return ParameterBindings.AddBoundParameters(Insert(element, null));
        }

        private T Insert<T>(T element, long? id) where T : Element
        {
            var value = id ?? _nextId;
            _nextId = Math.Max(_nextId, value + 1);
            element.Id = new ElementId(value);
            element.Document = this;
            _elements.Add(element);
            _byId[value] = element;
            if (_transaction != null) Added.Add(element.Id);
            return element;
        }

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        /// <summary>Deletes the elements and those that depend on them (hosted, owned by a deleted view, tags of them).</summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            CheckModifiable();
            var gone = new HashSet<ElementId>(elementIds.Where(i => GetElement(i) != null));
            bool grew;
            do
            {
                grew = false;
                foreach (var e in _elements)
                    if (!gone.Contains(e.Id) && e.DependsOnAny(gone)) { gone.Add(e.Id); grew = true; }
            } while (grew);
            foreach (var id in gone)
            {
                var e = _byId[id.Value];
                _elements.Remove(e);
                _byId.Remove(id.Value);
                e.Document = null;
                Deleted.Add(id);
                Added.Remove(id);
                Modified.Remove(id);
            }
            return gone.ToList();
        }

        public void Regenerate() { }

        internal void MarkModified(Element e)
        {
            if (_transaction != null && !Added.Contains(e.Id)) Modified.Add(e.Id);
        }

        internal void CheckModifiable()
        {
            if (_transaction == null)
                throw new Exceptions.InvalidOperationException("Attempt to modify the model outside of a transaction.");
        }

        internal void Begin(Transaction t)
        {
            if (_transaction != null) throw new Exceptions.InvalidOperationException("A transaction is already open.");
            _snapshot = ToXml();
            _transaction = t;
            Added.Clear(); Modified.Clear(); Deleted.Clear();
        }

        internal void End(bool commit)
        {
            var snapshot = _snapshot;
            if (commit) UpdaterRegistry.Run(this);
            _transaction = null;
            _snapshot = null;
            if (!commit) Load(snapshot, LoadFolder);
        }

        public bool Close(bool saveModified = false) { Application?.Documents.Remove(this); return true; }

        public void SaveAs(string filepath)
        {
            PathName = Path.GetFullPath(filepath);
            ToXml().Save(filepath);
        }

        public XElement ToXml()
        {
            var root = new XElement("Document", new XAttribute("title", Title), new XAttribute("guid", Guid));
            foreach (var e in _elements)
            {
                var x = new XElement("Element", new XAttribute("class", e.GetType().Name), new XAttribute("id", e.Id.Value));
                e.WriteXml(x);
                root.Add(x);
            }
            if (ActiveView != null) root.SetAttributeValue("activeView", ActiveView.Id.Value);
            if (InitialSelection.Any()) root.Add(new XElement("Selection", new XAttribute("ids", ModelXml.Ids(InitialSelection))));
            foreach (var p in QueuedPicks) root.Add(new XElement("Pick", new XAttribute("id", p.Value)));
            return root;
        }

        /// <summary>Reads a model file into a new document.</summary>
        public static Document Load(Application application, string path)
        {
            var doc = new Document(application, Path.GetFileNameWithoutExtension(path)) { PathName = Path.GetFullPath(path) };
            doc.Load(XElement.Load(path), Path.GetDirectoryName(doc.PathName));
            return doc;
        }

        private void Load(XElement root, string folder)
        {
            _elements.Clear(); _byId.Clear(); InitialSelection.Clear(); QueuedPicks.Clear();
            Title = (string)root.Attribute("title") ?? Title;
            Guid = (Guid?)root.Attribute("guid") ?? Guid;
            var pairs = new List<(Element, XElement)>();
            foreach (var x in root.Elements("Element"))
            {
                var e = (Element)Activator.CreateInstance(ModelXml.ElementClass((string)x.Attribute("class")), true);
                Insert(e, x.Attribute("id") == null ? (long?)null : (long)x.Attribute("id"));
                pairs.Add((e, x));
            }
            LoadFolder = folder;
            foreach (var (e, x) in pairs) e.ReadXml(x);
            ActiveView = GetElement(ModelXml.Id(root, "activeView")) as View ?? _elements.OfType<View>().FirstOrDefault(v => !v.IsTemplate);
            foreach (var s in root.Elements("Selection")) InitialSelection.AddRange(ModelXml.ParseIds((string)s.Attribute("ids")));
            foreach (var p in root.Elements("Pick")) QueuedPicks.Enqueue(ModelXml.Id(p, "id"));
        }

        /// <summary>The folder the model file was read from; relative paths in it (linked models) resolve there.</summary>
        public string LoadFolder { get; private set; }
    }

    public partial class Element
    {
        /// <summary>Whether deleting any of these ids takes this element with it.</summary>
        internal virtual bool DependsOnAny(HashSet<ElementId> ids) => ids.Contains(OwnerViewId);
    }
}
