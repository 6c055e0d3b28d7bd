/*
 * Runs the sheets menu entries and the sheet and viewport view models against a small XML model,
 * then checks the sheets, viewports, shared-parameter file and console text they leave behind. Run
 * sets the Revit selection and starts a menu entry by its header. Placed turns a sheet's viewports
 * into a "name x,y,z" string for the asserts to compare. Tests that save or read tool settings
 * open a SettingsScope and point the shared Injector at the SmartSheets settings path before
 * saving, so the commands find those settings.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartSheets.Commands;
using VelnoRex.Revit.SmartSheets.Settings;
using VelnoRex.Revit.SmartSheets.ViewModels;
using VelnoRex.Revit.SmartViews.ViewModels;
using VelnoRex.Tests.Helpers;
using VelnoRex.Utilities.AppDomainUtils;
using Xunit;

namespace VelnoRex.Tests;

/// <summary>
/// Tests in one xUnit collection don't run in parallel. These tests need that because they change
/// process-wide state such as Console.Out and the settings paths.
/// </summary>
[Collection("AppDomain")]
public class SheetsMenuTests
{
    // Sheet 1 (active) holds views 2 and 3; views 4 and 5 are on no sheet.
    private const string Model = @"<Document activeView='1'>
  <Element class='ViewSheet' id='1'><Parameter name='Sheet Number' value='A101'/><Parameter name='Sheet Name' value='Plans'/></Element>
  <Element class='ViewPlan' id='2' name='Level 1'/>
  <Element class='ViewSection' id='3' name='Section A'/>
  <Element class='ViewSection' id='4' name='Section B'/>
  <Element class='ViewDrafting' id='5' name='Detail D'/>
  <Element class='Viewport' id='6' sheet='1' view='2' ownerView='1' center='0,0,0'><Parameter name='Detail Number' value='1'/></Element>
  <Element class='Viewport' id='7' sheet='1' view='3' ownerView='1' center='1,0,0'><Parameter name='Detail Number' value='2'/></Element>
  <Element class='Wall' id='8'/>
</Document>";

    /// <summary>
    /// One injector instance is shared by every test and handed to each SheetsViewModel that Run
    /// creates.
    /// </summary>
    private static readonly FramingSettingsPathsInjector Injector = new FramingSettingsPathsInjector();

    private static TestModel Run(string header, TestModel m, params long[] selection)
    {
        // SetElementIds replaces the current selection, so an empty id list clears it and the menu
        // entry sees exactly the given ids.
        m.UiDoc.Selection.SetElementIds(selection.Select(i => new ElementId(i)).ToList());
        MenuHelper.Run(new SheetsViewModel(Injector), header, m.UiApp);
        return m;
    }

    /// <summary>
    /// Entries follow GetAllViewports order, each as the placed view's name and the viewport's box
    /// centre, e.g. "Level 1 0,0,0" for viewport 6.
    /// </summary>
    private static string Placed(Document doc, ViewSheet sheet) => string.Join("; ", sheet.GetAllViewports().Select(id => (Viewport)doc.GetElement(id))
        .Select(v => doc.GetElement(v.ViewId).Name + " " + ModelXml.Format(v.GetBoxCenter())));

    [Fact]
    public void Create_shared_parameters_binds_the_smartsheets_settings_names_to_sheets_once()
    {
        using var scope = new SettingsScope(null);
        Injector.SetSmartSheetsToolSettingsPath();
        new SmartSheetsSettings { SharedParameters = new[] { "Checked By" } }.Save();
        // The file name is taken while the SmartSheets path is set, and the injector is then
        // switched to the common settings before the model runs. So the later asserts show that
        // the command still uses the names and the file saved under SmartSheets.
        var file = ApplicationData.GetFileName(CommandCreateParameters.SharedParametersFileName, false);
        Injector.SetCommonToolSettings();
        var m = TestModel.FromXml(Model);

        // Running the command twice checks that a second run adds neither a second "Checked By"
        // parameter nor a second PARAM line.
        Run("Create Shared Parameters", m);
        Run("Create Shared Parameters", m);
        // A sheet created after the commands must get the parameter too, so the binding covers the
        // sheet category and not only sheet 1.
        m.Run(() => ViewSheet.Create(m.Doc, ElementId.InvalidElementId));

        var sheets = m.Doc.Elements.OfType<ViewSheet>().ToList();
        Assert.Equal(2, sheets.Count);
        Assert.All(sheets, s => Assert.Single(s.GetParameters("Checked By"), p => p.IsShared));
        // Plan view 2 and wall 8 must stay without the parameter, so only sheets are bound.
        Assert.Null(m.Doc.GetElement(new ElementId(2)).LookupParameter("Checked By"));
        Assert.Null(m.Doc.GetElement(new ElementId(8)).LookupParameter("Checked By"));
        // The file is tab-separated, and exactly one PARAM line may name "Checked By" with type
        // TEXT.
        Assert.Single(File.ReadAllLines(file), l => l.StartsWith("PARAM\t") && l.Contains("\tChecked By\tTEXT\t"));
    }

    [Fact]
    public void Manage_sheets_and_viewports_view_models_apply_the_edits()
    {
        var m = TestModel.FromXml(Model);
        var sheet = (ViewSheet)m.Doc.GetElement(new ElementId(1));

        var sheets = new ManageSheetsViewModel(m.Doc);
        sheets.Sheets[0].Number = "S-01";
        sheets.Sheets[0].Name = "General";
        sheets.Apply();
        var viewports = new ViewportsViewModel(sheet);
        // Rows show view name plus detail number in the order of viewports 6 and 7, so row 1 edits
        // viewport 7.
        Assert.Equal(new[] { "Level 1 1", "Section A 2" }, viewports.Viewports.Select(v => v.ViewName + " " + v.DetailNumber));
        viewports.Viewports[1].DetailNumber = "7";
        viewports.Apply();

        Assert.Equal(("S-01", "General"), (sheet.SheetNumber, sheet.Name));
        Assert.Equal("7", TestModel.Param(m.Doc.GetElement(new ElementId(7)), "Detail Number"));
    }

    [Fact]
    public void Distribute_uses_the_common_layout_the_window_saved_and_skips_placed_views()
    {
        using var scope = new SettingsScope(null);
        Injector.SetSmartSheetsToolSettingsPath();
        var layout = new DistributeViewsOnSheetConfigurationViewModel();
        // With Spacing 2 and RowLength 3, the expected centres match slots two units apart, three
        // per row, counted after the two viewports already on sheet 1. Section B takes slot 2 at x
        // 4, and Detail D wraps to slot 3, the start of a second row at y -2.
        layout.Settings.Spacing = 2;
        layout.Settings.RowLength = 3;
        layout.Save();
        Injector.SetSmartSheetsToolSettingsPath();
        var m = TestModel.FromXml(Model);
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured because the skipped-view report is checked there. The finally
        // restores the real writer even if the run throws.
        Console.SetOut(output);
        try
        {
            // View 2 is selected along with the free views 4 and 5, even though viewport 6 already
            // places it on sheet 1.
            Run("Distribute Views On Sheet", m, 2, 4, 5);
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal("Level 1 0,0,0; Section A 1,0,0; Section B 4,0,0; Detail D 0,-2,0", Placed(m.Doc, (ViewSheet)m.Doc.GetElement(new ElementId(1))));
        // Level 1 keeps only its old viewport at 0,0,0 and is reported as skipped rather than
        // placed twice.
        Assert.Contains("skipped: Level 1", output.ToString());
    }

    [Fact]
    public void Distribute_puts_the_views_in_rows_on_a_new_sheet_when_the_active_view_is_no_sheet()
    {
        using var scope = new SettingsScope(null);
        // Active view 2 is a plan, not a sheet. Deleting viewports 6 and 7 leaves all four views
        // free to place.
        var m = TestModel.FromXml(Model.Replace("activeView='1'", "activeView='2'"));
        m.Run(() => m.Doc.Delete(new[] { new ElementId(6), new ElementId(7) }));

        Run("Distribute Views On Sheet", m, 2, 3, 4, 5);

        var sheet = m.Doc.Elements.OfType<ViewSheet>().Single(s => s.Id.Value != 1);
        // With no saved layout, the expected centres step by 0.5 with three views per row. Slots
        // 0, 1 and 2 give x 0, 0.5 and 1, and slot 3 starts a second row at y -0.5.
        Assert.Equal("Level 1 0,0,0; Section A 0.5,0,0; Section B 1,0,0; Detail D 0,-0.5,0", Placed(m.Doc, sheet));
        // Sheet 1 gets none of the views, because they all go on the new sheet.
        Assert.Empty(((ViewSheet)m.Doc.GetElement(new ElementId(1))).GetAllViewports());
    }
}
