// Revit stand-in (not Autodesk's code): the UI side of the host (application, active document, selection, dialogs, commands).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public class UIApplication
    {
        private UIDocument _active;

        public UIApplication(ApplicationServices.Application application)
        {
            Application = application;
            Current = this;
        }

        /// <summary>The host's one UI application (the stand-in's external events run on it).</summary>
        public static UIApplication Current { get; private set; }

        public ApplicationServices.Application Application { get; }
        public AddInId ActiveAddInId { get; set; } = new AddInId(Guid.Empty);
        public UIDocument ActiveUIDocument => _active;

        public event EventHandler<IdlingEventArgs> Idling;
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;

        /// <summary>Makes the document the active one (what opening a model in the host does).</summary>
        public UIDocument Activate(Document document)
        {
            var previous = _active?.ActiveView;
            if (!Application.Documents.Contains(document)) Application.Documents.Add(document);
            _active = new UIDocument(document);
            ViewActivated?.Invoke(this, new ViewActivatedEventArgs(previous, document));
            return _active;
        }

        public UIDocument OpenAndActivateDocument(string fileName) => Activate(Application.OpenDocumentFile(fileName));

        /// <summary>One idle tick of the host.</summary>
        public void RaiseIdling() => Idling?.Invoke(this, new IdlingEventArgs());

        public int IdlingSubscriberCount => Idling?.GetInvocationList().Length ?? 0;
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }

    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; set; }
        public View View => Application.ActiveUIDocument?.ActiveView;
    }

    public class ElementSet : List<Element>
    {
        public int Size => Count;
        public bool IsEmpty => Count == 0;
        public void Insert(Element e) => Add(e);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public enum TaskDialogResult { None, Ok, Cancel, Retry, Yes, No, Close, CommandLink1, CommandLink2, CommandLink3, CommandLink4 }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    /// <summary>Writes the dialog's text to the console and answers its first button (Ok).</summary>
    public class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }
        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            return TaskDialogResult.Ok;
        }

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            Show(title, mainInstruction);
            // When Yes is among the buttons, the answer is Yes; this is a fixed choice, where
            // Revit returns the button the user clicks.
            return buttons.HasFlag(TaskDialogCommonButtons.Yes) ? TaskDialogResult.Yes : TaskDialogResult.Ok;
        }

        public TaskDialogResult Show() => Show(Title, MainInstruction + (string.IsNullOrEmpty(MainContent) ? "" : " " + MainContent), CommonButtons);
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    /// <summary>Raise runs the handler on the host's UI application at once (the stand-in has no separate UI thread).</summary>
    public class ExternalEvent : IDisposable
    {
        private readonly IExternalEventHandler _handler;
        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }
        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);
        public bool IsPending => false;
        public ExternalEventRequest Raise()
        {
            _handler.Execute(UIApplication.Current);
            return ExternalEventRequest.Accepted;
        }
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs
    {
        /// <summary>
        /// Does nothing here, unlike Revit, which then raises Idling again without waiting for user
        /// activity; here Idling only fires through RaiseIdling.
        /// </summary>
        public void SetRaiseWithoutDelay() { }
    }

    public class ViewActivatedEventArgs : EventArgs
    {
        internal ViewActivatedEventArgs(View previous, Document current) { PreviousActiveView = previous; Document = current; }
        public View PreviousActiveView { get; }
        public Document Document { get; }
        public View CurrentActiveView => Document?.ActiveView;
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly Document _document;
        private List<ElementId> _ids;

        internal Selection(Document document)
        {
            _document = document;
            _ids = document.InitialSelection.ToList();
        }

        public ICollection<ElementId> GetElementIds() => _ids.Where(i => _document.GetElement(i) != null).ToList();
        public void SetElementIds(ICollection<ElementId> ids) => _ids = ids.ToList();

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, "");
        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);
        public Reference PickObject(ObjectType objectType, ISelectionFilter filter) => PickObject(objectType, filter, "");

        /// <summary>Hands out the next pick the host queued that the filter allows; none left cancels, as Esc does.</summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter filter, string statusPrompt)
        {
            // The object type and prompt go unused and AllowReference is never called, so each
            // pick gives a whole-element Reference, whereas Revit returns one of the kind asked
            // for, such as a face or edge.
            while (_document.QueuedPicks.Count > 0)
            {
                var e = _document.GetElement(_document.QueuedPicks.Dequeue());
                if (e != null && (filter == null || filter.AllowElement(e))) return new Reference(e);
            }
            throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
        }
    }
}
