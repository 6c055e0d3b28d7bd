/*
 * Drives the add-ins from the command line. It runs each add-in's OnStartup against one
 * UIControlledApplication, prints the ribbon they built, and opens the model given first. For each
 * further argument it presses the push button with that caption, or else runs the Documentation
 * menu entry of that name. Between arguments it raises Idling and pumps open window messages so
 * modeless tools get their turn. At the end it prints the subscriber count and the document, then
 * calls OnShutdown on each add-in in startup order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.UI.ViewModels;

namespace RevitHost;

/// <summary>
/// Does the host's part for the add-ins: starts them, opens a model, presses ribbon buttons or runs Documentation
/// menu entries by name, prints the document and shuts the add-ins down.
/// Usage: mono RevitHost.exe &lt;model.xml&gt; [&lt;button or menu entry&gt;...]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: RevitHost.exe <model.xml> [<button or menu entry>...]");
            // Exit code 2 signals missing arguments; a full run returns 0.
            return 2;
        }

        var controlled = new UIControlledApplication();
        var addIns = new IExternalApplication[]
        {
            new VelnoRex.Revit.SortMark.Applications.StartUp(),
            new VelnoRex.Revit.Documentation.DocumentationApp(),
        };
        foreach (var addIn in addIns)
        {
            Console.WriteLine($"{addIn.GetType().FullName}.OnStartup: {addIn.OnStartup(controlled)}");
        }

        PrintRibbon(controlled);

        var uiApp = new UIApplication(new Application()) { ActiveAddInId = controlled.ActiveAddInId };
        var document = uiApp.OpenAndActivateDocument(args[0]).Document;
        Console.WriteLine($"Opened {document.PathName}");
        // The menu lives until Main returns, so it is disposed after the add-ins' OnShutdown
        // calls.
        using var menu = new DocumentationMenuViewModel(uiApp);

        foreach (var name in args.Skip(1))
        {
            Console.WriteLine($"== {name}");
            // Buttons are matched by their displayed, localized caption, not their class name. The
            // first match across all panels wins, and a button takes precedence over a menu entry
            // of the same name.
            var button = controlled.Panels.SelectMany(p => p.GetItems()).OfType<PushButton>().FirstOrDefault(b => b.ItemText == name);
            if (button != null)
            {
                Console.WriteLine($"Result: {Press(button, uiApp)}");
            }
            else if (menu.Invoke(name))
            {
                Console.WriteLine("Documentation menu entry run.");
            }
            else
            {
                Console.WriteLine("No ribbon button or menu entry of that name.");
            }

            // The host is idle between commands: it raises Idling and handles the messages of the windows open.
            uiApp.RaiseIdling();
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        Console.WriteLine($"Idling subscribers: {uiApp.IdlingSubscriberCount}");
        PrintDocument(uiApp.ActiveUIDocument.Document);

        foreach (var addIn in addIns)
        {
            Console.WriteLine($"{addIn.GetType().FullName}.OnShutdown: {addIn.OnShutdown(controlled)}");
        }

        return 0;
    }

    private static Result Press(PushButton button, UIApplication uiApp)
    {
        // The command class is created by reflection from the assembly and class the button was
        // registered with. It is given an empty message and an empty element set.
        var command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
        var message = "";
        return command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
    }

    private static void PrintRibbon(UIControlledApplication controlled)
    {
        foreach (var panel in controlled.Panels)
        {
            Console.WriteLine($"Ribbon [{panel.Tab}] {panel.Name}: {string.Join(" | ", panel.GetItems().Select(i => i.ItemText))}");
        }
    }

    private static void PrintDocument(Document doc)
    {
        Console.WriteLine($"Document '{doc.Title}' (active view: {doc.ActiveView?.Name})");
        foreach (var e in doc.Elements)
        {
            // Only parameters that have a value are listed, each in its display string form.
            var parameters = e.Parameters.Where(p => p.HasValue).Select(p => $"{p.Definition.Name}={p.AsValueString()}");
            // Points print their position and curves their ends. Tags print their head and the
            // tagged element, local or linked, and viewports print their sheet, view and centre.
            // Other elements print no location.
            var location = e.Location switch
            {
                LocationPoint lp => " at " + lp.Point,
                LocationCurve lc => $" from {lc.Curve.GetEndPoint(0)} to {lc.Curve.GetEndPoint(1)}",
                _ when e is IndependentTag t => $" head at {t.TagHeadPosition} tagging " +
                    (t.LinkInstanceId == ElementId.InvalidElementId ? $"{t.TaggedLocalElementId}" : $"link {t.LinkInstanceId} element {t.LinkedElementId}"),
                _ => e is Viewport vp ? $" on sheet {vp.SheetId}, view {vp.ViewId}, centre {vp.GetBoxCenter()}" : "",
            };
            var crop = (e as View)?.CropBox;
            if (crop != null)
            {
                // For views, the crop box, its origin and the view direction (the negated Z basis)
                // are appended.
                location += $" crop {crop} at {crop.Transform.Origin} looking {crop.Transform.BasisZ.Negate()}";
            }

            Console.WriteLine($"  {e}{(e.Category == null ? "" : " [" + e.Category.Name + "]")}{location} {string.Join(", ", parameters)}");
        }
    }
}
