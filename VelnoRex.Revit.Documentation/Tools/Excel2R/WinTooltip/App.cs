using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using VelnoRex.Revit.Excel2R.Settings;

namespace VelnoRex.Revit.Excel2R.WinTooltip;

/// <summary>
/// While subscribed to the host's idling, shows the selected element's imported values (the parameters the recorded
/// tables fill) in a tooltip window beside the cursor, and hides it when there is nothing to show.
/// </summary>
public class App
{
    private readonly UIApplication _uiApp;
    private string[] _parameters = new string[0];
    private TooltipWindow _window;

    public App(UIApplication uiApp)
    {
        _uiApp = uiApp;
    }

    public void SubscribeIdling()
    {
        _parameters = Excel2RSettings.Load().Tables.SelectMany(t => t.Parameters).Distinct().ToArray();
        _uiApp.Idling -= OnIdling;
        _uiApp.Idling += OnIdling;
    }

    public void UnsubscribeIdling()
    {
        _uiApp.Idling -= OnIdling;
        _window?.Dispose();
        _window = null;
    }

    private void OnIdling(object sender, IdlingEventArgs e)
    {
        var uiDoc = _uiApp.ActiveUIDocument;
        var element = uiDoc?.Selection.GetElementIds().Select(uiDoc.Document.GetElement).FirstOrDefault();
        var lines = element == null
            ? new string[0]
            : _parameters.Select(element.LookupParameter).Where(p => p != null && p.HasValue)
                .Select(p => $"{p.Definition.Name}: {p.AsValueString()}").ToArray();
        if (lines.Length == 0)
        {
            _window?.Hide();
            return;
        }

        _window ??= new TooltipWindow();
        _window.ShowText(string.Join("\n", lines));
    }
}
