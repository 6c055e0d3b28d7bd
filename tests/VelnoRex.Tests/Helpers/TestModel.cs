using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Tests.Helpers;

/// <summary>A stand-in model for a test: an application, a document made active, and a one-line way to add elements.</summary>
public class TestModel
{
    public TestModel(Document doc = null)
    {
        App = new Application();
        Doc = doc ?? new Document(App);
        UiApp = new UIApplication(App);
        UiApp.Activate(Doc);
    }

    public Application App { get; }
    public Document Doc { get; }
    public UIApplication UiApp { get; }
    public UIDocument UiDoc => UiApp.ActiveUIDocument;

    /// <summary>Opens a model file written from the given XML (the stand-in's model format).</summary>
    public static TestModel FromXml(string xml, string folder = null)
    {
        folder ??= TempFolder();
        var path = Path.Combine(folder, "model.xml");
        File.WriteAllText(path, xml);
        var app = new Application();
        return new TestModel(app.OpenDocumentFile(path));
    }

    public static string TempFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "velnorex-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Adds an element with string parameters ("name=value") in its own transaction.</summary>
    public T Add<T>(T element, params string[] parameters) where T : Element
    {
        Run(() =>
        {
            Doc.AddElement(element);
            foreach (var p in parameters)
            {
                var pair = p.Split(new[] { '=' }, 2);
                element.AddParameter(pair[0], StorageType.String, pair.Length > 1 ? pair[1] : null);
            }
        });
        return element;
    }

    public void Run(Action action)
    {
        using var t = new Transaction(Doc, "test");
        t.Start();
        action();
        t.Commit();
    }

    public void Select(params Element[] elements) => UiDoc.Selection.SetElementIds(elements.Select(e => e.Id).ToList());

    public static string Param(Element e, string name) => e.LookupParameter(name)?.AsValueString();
}
