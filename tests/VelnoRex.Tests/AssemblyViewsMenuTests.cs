/*
 * Runs the Assembly Views menu end to end. Each test builds walls with TestModel, sets the
 * selection and runs menu entries by header through MenuHelper. It then checks the resulting
 * assemblies, their views and sheets through AssemblyViews. A SettingsScope opened first gives
 * each test fresh settings, with null or "SmartAssemblies" as the tool folder value. Steps inside
 * a test depend on their order, because each menu run changes the model the next step reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.Documentation.Commands.AddModifyElements;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies;
using VelnoRex.Revit.SmartAssemblies.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;
using VelnoRex.Revit.SmartAssemblies.ViewModels;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class AssemblyViewsMenuTests
{
    /// <summary>
    /// xUnit makes a new class instance per test, so each test gets its own menu view model built
    /// over a FramingSettingsPathsInjector.
    /// </summary>
    private readonly IMovableMenuViewMainVM _menu = new AssemblyViewsViewModel(new FramingSettingsPathsInjector());

    /// <summary>
    /// Builds an L of two walls: a runs from (0,0) to (10,0) and b from (10,0) to (10,6). Both are
    /// selected, so Create Assemblies groups them into one assembly.
    /// </summary>
    private static TestModel TwoWalls(out Wall a, out Wall b)
    {
        var m = new TestModel();
        a = m.Add(new Wall { Location = new LocationCurve(Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0))) });
        b = m.Add(new Wall { Location = new LocationCurve(Line.CreateBound(new XYZ(10, 0, 0), new XYZ(10, 6, 0))) });
        m.Select(a, b);
        return m;
    }

    /// <summary>
    /// First throws when no entry has exactly this header, so a misspelt header fails the test
    /// instead of doing nothing.
    /// </summary>
    private void Run(TestModel m, string header) => MenuHelper.Run(_menu, header, m.UiApp);

    /// <summary>
    /// Names and Ids keep the order AssemblyViews.ViewsOf returns, and the assertions compare lists
    /// in that order.
    /// </summary>
    private static List<string> Names(AssemblyInstance a) => AssemblyViews.ViewsOf(a).Select(v => v.Name).ToList();

    private static List<ElementId> Ids(AssemblyInstance a) => AssemblyViews.ViewsOf(a).Select(v => v.Id).ToList();

    [Fact]
    public void Create_manage_update_recalculate_open_sheet_and_disassemble()
    {
        using var s = new SettingsScope(null);
        var m = TwoWalls(out var a, out var b);
        Run(m, "Create Assemblies");
        var asm = m.Doc.Elements.OfType<AssemblyInstance>().Single();
        // Members are expected in the order the walls were selected.
        Assert.Equal(new[] { a.Id, b.Id }, asm.GetMemberIds());
        Assert.Equal(new[] { "3D Orthographic", "Detail Section A", "Detail Section B", "Plan" }, Names(asm));
        // Every created view is expected on the assembly's sheet, so the placed count equals the
        // view count.
        Assert.Equal(4, AssemblyViews.SheetOf(asm).GetAllPlacedViews().Count);

        var manage = new ManageAssembliesAsyncVM(m.UiApp);
        var row = Assert.Single(manage.Rows);
        // One row per assembly, with its generated name, its configuration and its member count.
        Assert.Equal(("Walls Assembly 001", "Default", 2), (row.Name, row.Configuration, row.MemberCount));
        // The selection is cleared first, so selecting the assembly can only come from setting the
        // row.
        m.Select();
        manage.Selected = row;
        Assert.Equal(new[] { asm.Id }, m.UiDoc.Selection.GetElementIds());
        // Disposed is read from the type, so it is checked false before and true right after this
        // Dispose call.
        Assert.False(ManageAssembliesAsyncVM.Disposed);
        manage.Dispose();
        Assert.True(ManageAssembliesAsyncVM.Disposed);

        m.Select();
        var before = Ids(asm);
        // One view (index 1 in the earlier order) is deleted inside a transaction, leaving the
        // partial update a gap to fill.
        m.Run(() => m.Doc.Delete(before[1]));
        Run(m, "Update Assemblies Partially");
        var partial = Ids(asm);
        // Intersect keeps partial's order, so the three surviving ids must appear in their
        // original relative order. A fourth, new id brings the count back to 4.
        Assert.Equal(new[] { before[0], before[2], before[3] }, partial.Intersect(before));
        Assert.Equal(4, partial.Count);
        Assert.Equal(4, AssemblyViews.SheetOf(asm).GetAllPlacedViews().Count);

        m.Run(() => m.Doc.Delete(partial[0]));
        // A full update replaces all four views, so none of the ids from the partial update
        // survive.
        Run(m, "Update Assemblies");
        Assert.Equal(4, Ids(asm).Count);
        Assert.Empty(Ids(asm).Intersect(partial));

        m.Run(() => m.Doc.Delete(b.Id));
        // Deleting b and recalculating shrinks the assembly to a alone. The plan crop is refit to
        // a, which spans 10 along X and 0 along Y, giving (10, 0).
        Run(m, "Recalculate Assemblies");
        Assert.Equal(new[] { a.Id }, asm.GetMemberIds());
        var plan = AssemblyViews.ViewsOf(asm).Single(v => v.Name == "Plan").CropBox;
        Assert.Equal((10.0, 0.0), (plan.Max.X - plan.Min.X, plan.Max.Y - plan.Min.Y));

        m.Select(asm);
        Run(m, "Open Sheet For Selected Assembly");
        // The sheet of the selected assembly becomes the active view.
        Assert.Same(AssemblyViews.SheetOf(asm), m.Doc.ActiveView);
        Run(m, "Disassemble");
        // Disassemble removes the assembly and every view, including its sheet, and clears a's
        // link to the assembly.
        Assert.DoesNotContain(m.Doc.Elements, e => e is AssemblyInstance || e is View);
        Assert.Equal(ElementId.InvalidElementId, a.AssemblyInstanceId);
    }

    [Fact]
    public void Configurations_saved_recorded_modified_and_changed()
    {
        // The "SmartAssemblies" tool folder makes the editor's Save and the later Load use a fresh
        // folder.
        using var s = new SettingsScope("SmartAssemblies");
        var m = TwoWalls(out _, out _);
        var editor = new ConfigurationsViewModel(m.Doc);
        // Adds a configuration named Small with only the Plan view and only the Walls category,
        // makes it the default and saves it.
        editor.Add();
        editor.Selected.Name = "Small";
        editor.Selected.Views.ForEach(v => v.IsChecked = v.Value == AssemblyViewKind.Plan);
        editor.Selected.Categories.Single(c => c.Value == BuiltInCategory.OST_Walls).IsChecked = true;
        editor.Default = editor.Selected;
        editor.Save();

        Run(m, "Create Assemblies");
        var asm = m.Doc.Elements.OfType<AssemblyInstance>().Single();
        // Create Assemblies uses the saved default, so only Plan is made.
        Assert.Equal(new[] { "Plan" }, Names(asm));

        var instance = new InstanceConfigurationViewModel(asm);
        // The expected "Orthographic3D,Plan" below shows that Views[0] is the 3D view, checked
        // here on this assembly's own configuration.
        instance.Configuration.Views[0].IsChecked = true;
        instance.Save();
        // Writes the assembly's configuration back under its name, so Small now holds
        // Orthographic3D and Plan with OST_Walls.
        Run(m, "Save Configuration From Assembly");
        var small = SmartAssembliesSettings.Load().Find("Small");
        Assert.Equal("Orthographic3D,Plan OST_Walls", string.Join(",", small.Views) + " " + string.Join(",", small.Categories));

        // The chooser selects by name: the configuration called "Default" gives four views, unlike
        // the saved default Small.
        new ConfigurationChooserViewModel(new List<AssemblyInstance> { asm }) { Selected = "Default" }.Apply();
        Assert.Equal(4, Names(asm).Count);
        // Updating by the default configuration reapplies Small, now with 3D and Plan.
        Run(m, "Update By Default Configuration");
        Assert.Equal("Small", AssemblyViews.ConfigurationOf(asm).Name);
        Assert.Equal(new[] { "3D Orthographic", "Plan" }, Names(asm));
    }

    [Fact]
    public void Auto_create_makes_one_per_free_element_and_recalculate_drops_an_empty_assembly()
    {
        using var s = new SettingsScope("SmartAssemblies");
        var settings = SmartAssembliesSettings.Load();
        // Limiting the default configuration to walls keeps the column below out of any assembly.
        settings.Default.Categories = new List<BuiltInCategory> { BuiltInCategory.OST_Walls };
        settings.Save();
        var m = TwoWalls(out var a, out var b);
        var column = m.Add(new FamilyInstance { Category = Category.Of(BuiltInCategory.OST_Columns), Location = new LocationPoint(XYZ.Zero) });
        m.Select(a);
        Run(m, "Create Assemblies");
        // Create makes an assembly for a alone, then Auto Create makes one for b, the only free
        // wall. assemblies[1] being b relies on the document's element order.
        Run(m, "Auto Create Assemblies");
        var assemblies = m.Doc.Elements.OfType<AssemblyInstance>().ToList();
        Assert.Equal(new[] { b.Id }, assemblies[1].GetMemberIds());
        Assert.Equal(2, assemblies.Count);
        Assert.Equal(ElementId.InvalidElementId, column.AssemblyInstanceId);

        m.Run(() => m.Doc.Delete(b.Id));
        m.Select();
        Run(m, "Recalculate Assemblies");
        // With b deleted, its assembly is empty and is dropped.
        Assert.Single(m.Doc.Elements.OfType<AssemblyInstance>());
        // Five views are expected: the remaining assembly's four views plus its sheet.
        Assert.Equal(5, m.Doc.Elements.OfType<View>().Count());
    }

    [Fact]
    public void Template_standards_copied_once_and_annotations_loaded_once()
    {
        using var s = new SettingsScope("SmartAssemblies");
        var folder = TestModel.TempFolder();
        var template = Path.Combine(folder, "template.xml");
        // The template holds a view type, a view template, a line style, two wall types and one
        // wall instance. An empty "Section Tag.rfa" beside it provides the annotation family.
        File.WriteAllText(template, @"<Document title='Template'>
  <Element class='ViewFamilyType' id='1' name='Detail' viewFamily='Detail' />
  <Element class='ViewSection' id='2' name='Assembly Detail' template='true' type='1' />
  <Element class='GraphicsStyle' id='3' name='Hidden Thin' category='Lines' />
  <Element class='WallType' id='4' name='Generic 200' width='0.66' />
  <Element class='WallType' id='5' name='Existing' />
  <Element class='Wall' id='6' type='4' start='0,0,0' end='1,0,0' />
</Document>");
        File.WriteAllText(Path.Combine(folder, "Section Tag.rfa"), "");
        cRevitTemplateFilePathConfiguration.SaveTemplatePath(template);
        var m = new TestModel();
        // A wall type named Existing is already in the model, so the transfer has to skip it by
        // name.
        m.Add(new WallType { Name = "Existing" });

        Run(m, "Transfer Project Standards From Template Project");
        Run(m, "Transfer Project Standards From Template Project");
        // After two transfers each copied type and style appears once, in template order after the
        // existing type, and the template's wall instance is not copied.
        Assert.Equal(new[] { "Existing", "Detail", "Assembly Detail", "Hidden Thin", "Generic 200" }, m.Doc.Elements.Select(e => e.Name));

        Run(m, "Transfer Annotations");
        Run(m, "Transfer Annotations");
        // Two runs leave one family, named after the .rfa file.
        Assert.Equal("Section Tag", m.Doc.Elements.OfType<Family>().Single().Name);
    }

    [Fact]
    public void Dynamic_update_recreates_views_when_a_member_moves_or_the_membership_changes_only_while_on()
    {
        using var s = new SettingsScope(null);
        var m = TwoWalls(out var a, out var b);
        // Wall c starts outside the assembly and is added to its members later.
        var c = m.Add(new Wall { Location = new LocationCurve(Line.CreateBound(new XYZ(0, 6, 0), new XYZ(10, 6, 0))) });
        Run(m, "Create Assemblies");
        var asm = m.Doc.Elements.OfType<AssemblyInstance>().Single();
        // Turning IsOn on starts the dynamic update. The finally turns it off even if an assertion
        // fails, so it stays off after the test.
        var update = new DynamicUpdateViewModel(m.UiApp.ActiveAddInId) { IsOn = true };
        try
        {
            var before = Ids(asm);
            // Moving a member inside a transaction makes all four views be recreated with new ids.
            m.Run(() => a.Location.Move(new XYZ(0, 1, 0)));
            var after = Ids(asm);
            Assert.Equal(4, after.Count);
            Assert.Empty(after.Intersect(before));
            // Changing the member list also recreates the views.
            m.Run(() => asm.SetMemberIds(new[] { a.Id, b.Id, c.Id }));
            Assert.Empty(Ids(asm).Intersect(after));
            after = Ids(asm);
            update.IsOn = false;
            // With the update off, moving a member leaves the view ids as they were.
            m.Run(() => a.Location.Move(new XYZ(0, 1, 0)));
            Assert.Equal(after, Ids(asm));
        }
        finally
        {
            update.IsOn = false;
        }
    }
}
