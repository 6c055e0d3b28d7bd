using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace VelnoRex.Common.UI
{
    /// <summary>
    /// Tells a modeless window that the active document changed, so it can stop working on the old one.
    /// </summary>
    public class ModlessWindowDocumentChangingHelper : IDisposable
    {
        private readonly UIApplication _uiApp;

        public ModlessWindowDocumentChangingHelper(UIApplication uiApp)
        {
            _uiApp = uiApp;
            _uiApp.ViewActivated += OnViewActivated;
        }

        public event EventHandler ActiveDocumentChanged;

        private void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            if (e.PreviousActiveView != null && !e.PreviousActiveView.Document.Equals(e.Document))
            {
                ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            _uiApp.ViewActivated -= OnViewActivated;
        }
    }
}
