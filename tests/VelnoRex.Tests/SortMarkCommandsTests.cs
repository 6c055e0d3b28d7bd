/*
 * Drives the SortMark commands through the Numbering & tags menu entries on small XML models. It
 * checks the parameter values they write, the settings they keep, the QR images they save and
 * their refusal without a licence. Settings are saved inside a SettingsScope, and Run then points
 * the AppDomain data slot at "Other" before starting the menu. So a saved setting taking effect
 * shows that a command chose the SortMark folder itself. Model selects each element marked
 * sel='1', and Inst builds family instances whose type follows their category.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SortMark.Commands;
using VelnoRex.Revit.SortMark.Settings;
using VelnoRex.Tests.Helpers;
using VelnoRex.Utilities.SerializationUtils;
using Xunit;

namespace VelnoRex.Tests;

/// <summary>The SortMark commands, run through their Numbering &amp; tags menu entries (the QR generator as the Images menu starts it).</summary>
[Collection("AppDomain")]
public class SortMarkCommandsTests
{
    /// <summary>
    /// Points the same AppDomain data slot at "SortMark". Commands take this action as their
    /// settings-path callback.
    /// </summary>
    private static readonly Action SetSortMarkPath = () => AppDomain.CurrentDomain.SetData("ApplicationData_SubProductF29_HACK", "SortMark");

    /// <summary>A model with a plan view and the given elements; each sel='1' element is selected.</summary>
    private static TestModel Model(params string[] elements)
    {
        // View 1 and the symbols 2 "Single" (Doors) and 3 "Fixed" (Windows) are always present, so
        // Inst can refer to types 2 and 3.
        var m = TestModel.FromXml("<Document><Element class='ViewPlan' id='1' name='L1' viewType='FloorPlan'/>" +
            "<Element class='FamilySymbol' id='2' name='Single' category='Doors'/><Element class='FamilySymbol' id='3' name='Fixed' category='Windows'/>" +
            string.Concat(elements) + "</Document>");
        // An element is selected when its own fragment contains both its quoted id and sel='1'.
        // The closing quote keeps id='1' from matching id='10'.
        m.UiDoc.Selection.SetElementIds(m.Doc.Elements.Where(e => elements.Any(x => x.Contains($"id='{e.Id.Value}'") && x.Contains("sel='1'"))).Select(e => e.Id).ToList());
        return m;
    }

    /// <summary>A family instance; parameters are "Name", "Name=value" or "Name:Double".</summary>
    private static string Inst(int id, string category, string attributes, params string[] parameters) =>
        $"<Element class='FamilyInstance' id='{id}' name='i{id}' category='{category}' type='{(category == "Doors" ? 2 : 3)}' {attributes}>" +
        string.Concat(parameters.Select(p => p.Contains(":") ? $"<Parameter name='{p.Split(':')[0]}' storage='Double'/>"
            : $"<Parameter name='{p.Split('=')[0]}' value='{(p.Contains("=") ? p.Split('=')[1] : "")}'/>")) + "</Element>";

    private static string P(TestModel m, int id, string name) => TestModel.Param(m.Doc.GetElement(new ElementId(id)), name);

    /// <summary>Runs the Numbering &amp; tags menu entries with these headers, as the menu's buttons do, from another tool's folder.</summary>
    internal static void Run(TestModel m, params string[] headers)
    {
        AppDomain.CurrentDomain.SetData("ApplicationData_SubProductF29_HACK", "Other");
        using var menu = new NumberingAndTagsViewModel(m.UiApp, new FramingSettingsPathsInjector());
        // All headers run on one menu instance, in the order given, and the menu is disposed after
        // the last one.
        foreach (var header in headers) MenuHelper.Run(menu, header, m.UiApp);
    }

    [Fact]
    public void Grid_numbering_names_grids_in_order_over_names_other_grids_hold()
    {
        using var scope = new SettingsScope("SortMark");
        var m = TestModel.FromXml("<Document><Element class='Grid' id='1' name='1' start='9,0,0' end='9,9,0'/><Element class='Grid' id='2' name='2' start='0,0,0' end='0,9,0'/>" +
            "<Element class='Grid' id='3' name='A' start='0,8,0' end='9,8,0'/><Element class='Grid' id='4' name='B' start='0,1,0' end='9,1,0'/></Document>");
        Run(m, "Grid Numbering");
        // Vertical grids get numbers from left to right (x 0 gets "1", x 9 gets "2"), and
        // horizontal grids get letters from bottom to top (y 1 gets "A", y 8 gets "B"). Each new
        // name was held by the other grid before.
        Assert.Equal(new[] { "2", "1", "B", "A" }, m.Doc.Elements.Select(e => e.Name));
    }

    [Fact]
    public void Element_numbering_numbers_the_selection_by_location_with_prefix()
    {
        using var scope = new SettingsScope("SortMark");
        new SortMarkSettings { Prefix = "D-", StartNumber = 5 }.Save();
        var m = Model(Inst(10, "Doors", "point='5,0,0' sel='1'", "Mark"), Inst(11, "Doors", "point='1,9,0' sel='1'", "Mark"),
            Inst(12, "Doors", "point='1,2,0' sel='1'", "Mark"), Inst(13, "Doors", "point='0,0,0' sel='1'"), Inst(14, "Doors", "point='0,0,0'", "Mark=x"));
        Run(m, "Element Numbering");
        // The selection is numbered from 5 by location: door 12 at 1,2 gets D-5, door 11 at 1,9
        // gets D-6, and door 10 at 5,0 gets D-7. Door 13 has no Mark and takes no number, and door
        // 14 is unselected and keeps "x".
        Assert.Equal(new[] { "D-7", "D-6", "D-5", null, "x" }, new[] { 10, 11, 12, 13, 14 }.Select(i => P(m, i, "Mark")));
    }

    [Fact]
    public void Batch_numbering_applies_each_rule_to_its_category()
    {
        using var scope = new SettingsScope("SortMark");
        var rules = new NumberingRuleSet { Name = "cElementsBatchNumberingSetup" };
        rules.Rules.Add(new NumberingRule { Category = "Doors", Parameter = "Mark", Prefix = "D" });
        rules.Rules.Add(new NumberingRule { Category = "Windows", Parameter = "Comments", Prefix = "W" });
        var settings = new SortMarkSettings();
        settings.RuleSets.Add(rules);
        settings.Save();
        var m = Model(Inst(10, "Doors", "point='5,0,0'", "Mark"), Inst(11, "Doors", "point='1,0,0'", "Mark"), Inst(12, "Windows", "point='0,0,0'", "Mark", "Comments"));
        Run(m, "Batch Numbering");
        // Doors are numbered into Mark by x, so door 11 at x 1 gets D1 and door 10 at x 5 gets D2.
        // The window's rule writes W1 to Comments and leaves its Mark "".
        Assert.Equal(new[] { "D2", "D1", "", "W1" }, new[] { P(m, 10, "Mark"), P(m, 11, "Mark"), P(m, 12, "Mark"), P(m, 12, "Comments") });
    }

    [Fact]
    public void Mark_one_by_one_numbers_each_pick_in_its_group_and_keeps_the_last_numbers()
    {
        using var scope = new SettingsScope("SortMark");
        // Last numbers are keyed "category|type name", so doors of type Single continue from 4.
        new SortMarkSettings { LastNumbers = new SerializableDictionary<string, int> { ["Doors|Single"] = 4 } }.Save();
        var m = Model(Inst(10, "Doors", "", "Mark"), Inst(11, "Doors", "", "Mark"), Inst(12, "Windows", "", "Mark"));
        foreach (var id in new[] { 10, 12, 11 }) m.Doc.QueuedPicks.Enqueue(new ElementId(id));
        Run(m, "Element Mark One By One");
        // Picks are taken in queue order 10, 12, 11. Door 10 gets 5, window 12 starts its own
        // group at 1, and door 11 gets 6.
        Assert.Equal(new[] { "5", "6", "1" }, new[] { 10, 11, 12 }.Select(i => P(m, i, "Mark")));
        var last = SortMarkSettings.Load().LastNumbers;
        // The numbers reached are saved back, so a later run would continue from 6 and 1.
        Assert.Equal((6, 1), (last["Doors|Single"], last["Windows|Fixed"]));
    }

    [Fact]
    public void Clear_empties_the_marks_of_the_selection_or_of_all()
    {
        using var scope = new SettingsScope("SortMark");
        var m = Model(Inst(10, "Doors", "sel='1'", "Mark=1"), Inst(11, "Doors", "", "Mark=2"));
        Run(m, "Clear Previous Sorting Data From Elements");
        Assert.Equal(new[] { "", "2" }, new[] { P(m, 10, "Mark"), P(m, 11, "Mark") });
        m.UiDoc.Selection.SetElementIds(new ElementId[0]);
        Run(m, "Clear Previous Sorting Data From Elements");
        // With door 10 selected, only its Mark is cleared; with an empty selection, every Mark is.
        Assert.Equal("", P(m, 11, "Mark"));
    }

    [Fact]
    public void Elevations_and_coordinates_fill_the_location_of_the_view_instances()
    {
        using var scope = new SettingsScope("SortMark");
        new SortMarkSettings { XParameter = "PX" }.Save();
        var m = Model(Inst(10, "Doors", "point='1.5,-2,3'", "Elevation:Double", "PX", "Y"), Inst(11, "Doors", "point='1,1,1'"));
        Run(m, "Auto-fill Elevations", "Auto-fill Coordinates");
        // The point 1.5,-2,3 gives Elevation 3, the X value goes to "PX" as XParameter names, and
        // the Y value goes to the parameter named "Y".
        Assert.Equal(new[] { "3", "1.5", "-2" }, new[] { "Elevation", "PX", "Y" }.Select(p => P(m, 10, p)));
        // Door 11 has no parameters, and none are added for it.
        Assert.Empty(m.Doc.GetElement(new ElementId(11)).Parameters);
    }

    [Fact]
    public void Swing_flip_state_and_orientation_are_written_from_the_instance_transform()
    {
        using var scope = new SettingsScope("SortMark");
        var m = Model(Inst(10, "Doors", "facing='1,1,0'", "Swing Direction", "Flip State", "Orientation"),
            Inst(11, "Doors", "facing='-1,1,0' handFlipped='true'", "Swing Direction", "Flip State", "Orientation"),
            Inst(12, "Doors", "facing='1,1,0' facingFlipped='true' handFlipped='true' mirrored='true'", "Swing Direction", "Flip State", "Orientation"),
            Inst(13, "Windows", "facing='1,-1,0'", "Swing Direction", "Orientation"));
        Run(m, "Auto-fill Door Swing Direction", "Auto-fill Flip-Mirror Orientation", "Auto-fill Orientation");
        // Door 11 is hand flipped and swings Left, unlike door 10. The window's Swing Direction
        // stays "".
        Assert.Equal(new[] { "Right", "Left", "Left", "" }, new[] { 10, 11, 12, 13 }.Select(i => P(m, i, "Swing Direction")));
        Assert.Equal(new[] { "Not flipped", "Hand flipped", "Hand flipped, Facing flipped, Mirrored" }, new[] { 10, 11, 12 }.Select(i => P(m, i, "Flip State")));
        // The angles follow the facing vector: (1,1) gives 45, (-1,1) 135 and (1,-1) 315, since
        // atan2(-1,1) is -45 degrees. Door 12 also faces (1,1) but is expected at 225, 180 away
        // from door 10.
        Assert.Equal(new[] { "45", "135", "225", "315" }, new[] { 10, 11, 12, 13 }.Select(i => P(m, i, "Orientation")));
    }

    [Fact]
    public void Qr_generator_saves_a_png_per_selected_mark_in_the_images_folder()
    {
        using var scope = new SettingsScope("SortMark");
        var folder = Path.Combine(TestModel.TempFolder(), "images");
        new SortMarkSettings { ImagesFolder = folder }.Save();
        var m = Model(Inst(10, "Doors", "sel='1'", "Mark=D1"), Inst(11, "Doors", "sel='1'", "Mark=D2"), Inst(12, "Doors", "", "Mark=D3"));
        // The command gets SetSortMarkPath as its settings-path callback, so it reads the
        // ImagesFolder saved under SortMark.
        Assert.Equal(Result.Succeeded, new cQrBarcodeGenerator().Start(m.UiApp, () => SetSortMarkPath()));
        // Only the selected marks D1 and D2 get files; door 12 with D3 is not selected.
        Assert.Equal(new[] { "D1_QR.png", "D2_QR.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
        var d1 = File.ReadAllBytes(Path.Combine(folder, "D1_QR.png"));
        // Each file starts with the standard PNG signature, and the two marks give different
        // images.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, d1.Take(4));
        Assert.NotEqual(d1, File.ReadAllBytes(Path.Combine(folder, "D2_QR.png")));
    }

    [Fact]
    public void Ribbon_start_is_refused_by_the_licence_and_changes_nothing()
    {
        using var scope = new SettingsScope("SortMark");
        // The element is selected, has a Mark and fill-in parameters, and is queued as a pick, so
        // any command that went ahead would have input to change.
        var m = Model(Inst(10, "Doors", "point='1,2,3' sel='1'", "Mark=x", "Swing Direction", "Elevation"));
        m.Doc.QueuedPicks.Enqueue(new ElementId(10));
        var before = m.Doc.ToXml().ToString();
        var ribbon = new UIControlledApplication();
        VelnoRex.Revit.SortMark.Menu.CreateMenu.Create(ribbon);
        var buttons = ribbon.Panels.Single(p => p.Name == "SortMark").GetItems().OfType<PushButton>().ToList();
        Assert.Equal(11, buttons.Count);
        foreach (var button in buttons)
        {
            var message = "";
            // Each button's command class is created by name from the assembly that holds
            // cSortGrids.
            var command = (IExternalCommand)typeof(cSortGrids).Assembly.CreateInstance(button.ClassName);
            Assert.Equal(Result.Failed, command.Execute(new ExternalCommandData(m.UiApp), ref message, new ElementSet()));
        }

        // Every command returned Failed, and the model's XML must match its state from before the
        // buttons ran.
        Assert.Equal(before, m.Doc.ToXml().ToString());
    }

    [Fact]
    public void Settings_path_action_runs_before_the_work()
    {
        using var scope = new SettingsScope("Other");
        SetSortMarkPath();
        new SortMarkSettings { Prefix = "Q" }.Save();
        // The slot is moved away from SortMark again, so only the command's calledFromCLT action
        // can lead it to the saved prefix Q.
        AppDomain.CurrentDomain.SetData("ApplicationData_SubProductF29_HACK", "Other");
        var m = Model(Inst(10, "Doors", "sel='1'", "Mark"));
        new cSortElements { calledFromCLT = SetSortMarkPath, CheckForLicence = false }.Start(m.UiApp);
        // "Q1" shows that the action ran before the command read its settings.
        Assert.Equal("Q1", P(m, 10, "Mark"));
    }
}
