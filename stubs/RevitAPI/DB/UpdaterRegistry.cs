// Revit stand-in (not Autodesk's code): dynamic model updaters, run on Transaction.Commit when their triggers match.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ChangePriority { Annotations, DetailComponents, FloorsRoofsStructuralWalls, FreeStandingComponents, GridsLevelsReferencePlanes, MEPAccessoriesFittingsSegmentsWires, MEPCalculations, MEPFixtures, MEPSystems, Massing, RoomsSpacesZones, Rebar, Structure, Views }

    public class UpdaterId : IEquatable<UpdaterId>
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
        public bool Equals(UpdaterId other) => other is not null && other.Guid == Guid && Equals(other.AddInId?.GetGUID(), AddInId?.GetGUID());
        public override bool Equals(object obj) => Equals(obj as UpdaterId);
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public class AddInId
    {
        private readonly Guid _guid;
        public AddInId(Guid guid) { _guid = guid; }
        public Guid GetGUID() => _guid;
        public override bool Equals(object obj) => obj is AddInId a && a._guid == _guid;
        public override int GetHashCode() => _guid.GetHashCode();
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public class UpdaterData
    {
        private readonly ICollection<ElementId> _added, _modified, _deleted;
        internal UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            _document = document; _added = added; _modified = modified; _deleted = deleted;
        }
        private readonly Document _document;
        public Document GetDocument() => _document;
        public ICollection<ElementId> GetAddedElementIds() => _added;
        public ICollection<ElementId> GetModifiedElementIds() => _modified;
        public ICollection<ElementId> GetDeletedElementIds() => _deleted;
        /// <summary>
        /// Gives null here, whereas in Revit this returns the id of the updater being executed.
        /// </summary>
        public UpdaterId GetUpdaterId() => null;
        public bool IsChangeTriggered(ElementId id, ChangeType changeType) =>
            changeType == ChangeType.Any ? _added.Contains(id) || _modified.Contains(id) :
            changeType == ChangeType.Addition ? _added.Contains(id) : _modified.Contains(id);
    }

    public static class UpdaterRegistry
    {
        private class Registration
        {
            public IUpdater Updater;
            public readonly List<(ElementFilter Filter, ChangeType Change)> Triggers = new List<(ElementFilter, ChangeType)>();
        }

        private static readonly List<Registration> Registered = new List<Registration>();

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);
        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            if (IsUpdaterRegistered(updater.GetUpdaterId()))
                throw new Exceptions.ArgumentsInconsistentException("The updater is already registered.");
            Registered.Add(new Registration { Updater = updater });
        }
        /// <summary>
        /// The document and isOptional are ignored, so the updater runs for every document, whereas
        /// Revit limits a document-bound registration to that document.
        /// </summary>
        public static void RegisterUpdater(IUpdater updater, Document document, bool isOptional) => RegisterUpdater(updater, isOptional);

        public static bool IsUpdaterRegistered(UpdaterId id) => Registered.Any(r => r.Updater.GetUpdaterId().Equals(id));
        public static bool IsUpdaterRegistered(UpdaterId id, Document document) => IsUpdaterRegistered(id);

        public static void UnregisterUpdater(UpdaterId id) => Registered.RemoveAll(r => r.Updater.GetUpdaterId().Equals(id));
        public static void UnregisterUpdater(UpdaterId id, Document document) => UnregisterUpdater(id);

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) =>
            Find(id).Triggers.Add((filter, change));
        /// <summary>
        /// The document is dropped here, as in the other document overloads, so the trigger applies
        /// in any document rather than only in the one Revit would restrict it to.
        /// </summary>
        public static void AddTrigger(UpdaterId id, Document document, ElementFilter filter, ChangeType change) => AddTrigger(id, filter, change);
        public static void AddTrigger(UpdaterId id, Document document, ICollection<ElementId> elements, ChangeType change) =>
            Find(id).Triggers.Add((new IdsFilter(elements), change));

        public static void RemoveAllTriggers(UpdaterId id) => Find(id)?.Triggers.Clear();

        private static Registration Find(UpdaterId id) => Registered.FirstOrDefault(r => r.Updater.GetUpdaterId().Equals(id))
            ?? throw new Exceptions.ArgumentsInconsistentException("The updater is not registered.");

        /// <summary>Runs each registered updater once whose triggers match the transaction's changes.</summary>
        internal static void Run(Document document)
        {
            foreach (var r in Registered.ToList())
            {
                bool Hit(ElementId id, ChangeType change) => r.Triggers.Any(t =>
                    (t.Change == ChangeType.Any || t.Change == change || (change == ChangeType.Geometry && t.Change == ChangeType.Parameter)) &&
                    (t.Change == ChangeType.Deletion || t.Filter.PassesFilter(document.GetElement(id))));
                var added = document.Added.Where(i => Hit(i, ChangeType.Addition)).ToList();
                var modified = document.Modified.Where(i => document.GetElement(i) != null && Hit(i, ChangeType.Geometry)).ToList();
                var deleted = document.Deleted.Where(i => r.Triggers.Any(t => t.Change == ChangeType.Deletion)).ToList();
                if (added.Count + modified.Count + deleted.Count > 0)
                    r.Updater.Execute(new UpdaterData(document, added, modified, deleted));
            }
        }

        private class IdsFilter : ElementFilter
        {
            private readonly ICollection<ElementId> _ids;
            public IdsFilter(ICollection<ElementId> ids) { _ids = ids; }
            public override bool PassesFilter(Element element) => element != null && _ids.Contains(element.Id);
        }
    }
}
