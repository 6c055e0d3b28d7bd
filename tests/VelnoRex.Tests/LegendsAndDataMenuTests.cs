/*
 * Tests the Legends & Data menu: importing a workbook into walls by Mark, the Manage Tables
 * re-import, the Idling-driven tooltip, loading sample annotations, and a legend built from the
 * selected walls' types. Each test isolates settings with SettingsScope and builds its model with
 * TestModel.Add, which adds string parameters from "name=value" texts.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.DynamicLegend.ViewModels;
using VelnoRex.Revit.Excel2R.Commands;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class LegendsAndDataMenuTests
{
    /// <summary>
    /// Writes a Walls sheet with the header row Mark, Fire Rating, Length and data from row 2, each
    /// row array filling columns from 1. It is called again later with the same path to change the
    /// workbook.
    /// </summary>
    private static string Workbook(string path, params object[][] rows)
    {
        using var workbook = new XLWorkbook();
        var sheet = workbook.AddWorksheet("Walls");
        sheet.Cell(1, 1).Value = "Mark";
        sheet.Cell(1, 2).Value = "Fire Rating";
        sheet.Cell(1, 3).Value = "Length";
        for (var r = 0; r < rows.Length; r++)
            for (var c = 0; c < rows[r].Length; c++)
                sheet.Cell(r + 2, c + 1).Value = rows[r][c];
        workbook.SaveAs(path);
        return path;
    }

    [Fact]
    public void Import_fills_the_marked_elements_skips_unknown_keys_and_manage_tables_follows_the_workbook()
    {
        using var settings = new SettingsScope(null);
        var m = new TestModel();
        var w1 = m.Add(new Wall(), "Mark=W1", "Fire Rating");
        var w2 = m.Add(new Wall(), "Mark=W2", "Fire Rating");
        // Length is a Double parameter, so the imported 2.5 and 4 read back as "2.5" and "4"
        // through AsValueString.
        m.Run(() => { w1.AddParameter("Length", StorageType.Double); w2.AddParameter("Length", StorageType.Double); });
        // W9 matches no wall in the model.
        var path = Workbook(Path.Combine(TestModel.TempFolder(), "walls.xlsx"), new object[] { "W1", "EI30", 2.5 }, new object[] { "W2", "EI60", 4 }, new object[] { "W9", "EI90", 1 });
        var menu = new LegendsAndDataViewModel(m.UiApp, new FramingSettingsPathsInjector());
        // Console output is captured to check that the unmatched key is reported. The finally
        // restores the original writer.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // The menu's Import entry sets the SmartSheets path, shows the file dialog, then imports the chosen file.
            new FramingSettingsPathsInjector().SetSmartSheetsToolSettingsPath();
            // Import is called directly with the path, so no file dialog is shown.
            Assert.Equal(Result.Succeeded, new CommandExcel2R().Import(m.Doc, path));
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal(new[] { "EI30", "2.5", "EI60", "4" }, new[] { w1, w2 }.SelectMany(w => new[] { TestModel.Param(w, "Fire Rating"), TestModel.Param(w, "Length") }));
        Assert.Contains("W9", output.ToString());
        // The settings file is expected under this product's SmartSheets folder.
        Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), settings.Product, "SmartSheets", "Excel2RSettings.xml")));

        // The workbook is rewritten with only W1, so Manage Tables updates W1 and leaves W2's EI60
        // as it was.
        Workbook(path, new object[] { "W1", "EI120", 3 });
        MenuHelper.Run(menu, "Manage Tables", m.UiApp);
        Assert.Equal(new[] { "EI120", "3", "EI60" }, new[] { TestModel.Param(w1, "Fire Rating"), TestModel.Param(w1, "Length"), TestModel.Param(w2, "Fire Rating") });
    }

    [Fact]
    public void Tooltip_on_follows_idling_once_until_off_or_dispose()
    {
        using var settings = new SettingsScope(null);
        var m = new TestModel();
        var menu = new LegendsAndDataViewModel(m.UiApp, new FramingSettingsPathsInjector());
        MenuHelper.Run(menu, "Tooltip On", m.UiApp);
        MenuHelper.Run(menu, "Tooltip On", m.UiApp);
        // A second Tooltip On still leaves a single Idling subscriber.
        Assert.Equal(1, m.UiApp.IdlingSubscriberCount);
        // Raising Idling once runs the handler while it is subscribed.
        m.UiApp.RaiseIdling();
        MenuHelper.Run(menu, "Tooltip Off", m.UiApp);
        Assert.Equal(0, m.UiApp.IdlingSubscriberCount);

        MenuHelper.Run(menu, "Tooltip On", m.UiApp);
        // Dispose also unsubscribes a tooltip that is still on.
        menu.Dispose();
        Assert.Equal(0, m.UiApp.IdlingSubscriberCount);
    }

    [Fact]
    public void Sample_annotations_load_once()
    {
        using var settings = new SettingsScope(null);
        var m = new TestModel();
        var menu = new LegendsAndDataViewModel(m.UiApp, new FramingSettingsPathsInjector());
        MenuHelper.Run(menu, "Load Sample Annotations", m.UiApp);
        MenuHelper.Run(menu, "Load Sample Annotations", m.UiApp);
        // After two runs, two families and two symbols are expected, which relies on the second
        // run adding nothing.
        Assert.Equal(2, m.Doc.Elements.OfType<Family>().Count());
        Assert.Equal(2, m.Doc.Elements.OfType<FamilySymbol>().Count());
    }

    [Fact]
    public void Legend_of_preselected_types_is_edited_and_updated_from_its_recorded_types()
    {
        using var settings = new SettingsScope(null);
        var m = new TestModel();
        // A drafting view type and a text note type are provided because the legend is a
        // ViewDrafting filled with TextNotes.
        m.Add(new ViewFamilyType { Name = "Drafting View", ViewFamily = ViewFamily.Drafting });
        m.Add(new TextNoteType { Name = "2.5mm" });
        var t1 = m.Add(new WallType { Name = "Wall 200" }, "Type Mark=W200");
        var t2 = m.Add(new WallType { Name = "Wall 300" }, "Type Mark=W300");
        var t3 = m.Add(new WallType { Name = "Wall 400" });
        var a = m.Add(new Wall { TypeId = t1.Id });
        var b = m.Add(new Wall { TypeId = t2.Id });
        var c = m.Add(new Wall { TypeId = t2.Id });
        m.Add(new Wall { TypeId = t3.Id });
        // b and c share type t2, and the wall of type t3 is not selected, so the legend should
        // list t1 and t2 once each.
        m.Select(a, b, c);
        var menu = new LegendsAndDataViewModel(m.UiApp, new FramingSettingsPathsInjector());
        MenuHelper.Run(menu, "Create/Edit Legend With Preselected Types", m.UiApp);
        var legend = m.Doc.Elements.OfType<ViewDrafting>().Single();
        // Rows are read top to bottom by descending Y of the notes owned by the legend view.
        string[] Rows() => m.Doc.Elements.OfType<TextNote>().Where(n => n.OwnerViewId == legend.Id).OrderByDescending(n => n.Coord.Y).Select(n => n.Text).ToArray();
        // Each row is the type name followed by its Type Mark and Description, which is empty
        // here.
        Assert.Equal(new[] { "Wall 200; Type Mark: W200; Description: ", "Wall 300; Type Mark: W300; Description: " }, Rows());

        // The window's data for the tool's legend: its types ticked; ticking another rebuilds the same legend.
        var window = new LegendTypesViewModel(m.Doc, legend);
        // The window lists all three wall types and ticks the two already in the legend.
        Assert.Equal(new[] { true, true, false }, window.Items.Select(i => i.IsChecked));
        window.Items[2].IsChecked = true;
        // Apply runs inside a transaction, and the legend records t3 as well.
        m.Run(() => window.Apply());

        m.Run(() => t1.Name = "Wall 250");
        // After t1 is renamed, updating rebuilds the legend from its recorded types, including t3.
        // It reuses the same drafting view, so only one remains.
        MenuHelper.Run(menu, "Update All Legends", m.UiApp);
        Assert.Equal(new[] { "Wall 250", "Wall 300", "Wall 400" }, Rows().Select(r => r.Split(';')[0]));
        Assert.Single(m.Doc.Elements.OfType<ViewDrafting>());
    }
}
