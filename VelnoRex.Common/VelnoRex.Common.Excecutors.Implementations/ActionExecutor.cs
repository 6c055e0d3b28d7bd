/*
 * Queues actions and raises one external event. When the host calls the handler, the queued
 * actions run in order with the application the host passes in.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace VelnoRex.Common.Excecutors.Implementations
{
    /// <summary>
    /// Runs actions in the host's API context through an external event, as a modeless window must.
    /// </summary>
    public class ActionExecutor : IExternalEventHandler
    {
        private readonly Queue<Action<UIApplication>> _actions = new Queue<Action<UIApplication>>();
        private readonly ExternalEvent _externalEvent;

        public ActionExecutor(UIApplication uiApp)
        {
            _externalEvent = ExternalEvent.Create(this);
        }

        public void Execute(Action<UIApplication> action)
        {
            _actions.Enqueue(action);
            // The handler empties the whole queue, so actions queued before it runs share one
            // call.
            _externalEvent.Raise();
        }

        void IExternalEventHandler.Execute(UIApplication app)
        {
            while (_actions.Count > 0)
            {
                // An action that throws leaves the later ones in the queue.
                _actions.Dequeue()(app);
            }
        }

        public string GetName()
        {
            return nameof(ActionExecutor);
        }
    }
}
