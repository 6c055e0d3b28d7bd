/*
 * Tests the Images menu's rebar image and QR entries on the small XML model described above Model.
 * Each run opens a new model, sets the selection by id and runs one entry through MenuHelper. The
 * assertions then list the files written and read each rebar's Image parameter. Output folders
 * come from settings saved before the run, either through ConfigureImagesPaths or through each
 * tool's own settings after the injector selects its folder.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.Documentation.Menu.cImagesConfigurationFilesLocation;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies.Settings;
using VelnoRex.Revit.SmartAssemblies.ViewModels;
using VelnoRex.Revit.SortMark.Settings;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class ImagesMenuTests
{
    // Rebar 2 (mark R1, an L) and 4 (no curves) sit in host 1, rebar 3 (an arc, no mark) in host 9.
    private const string Model = @"<Document>
  <Element class='FamilyInstance' id='1' category='Structural Framing'/>
  <Element class='Rebar' id='2' host='1'><Parameter name='Mark' value='R1'/><Parameter name='Image'/>
    <Curve start='0,0,0' end='0,0,2'/><Curve start='0,0,2' end='1,0,2'/></Element>
  <Element class='Rebar' id='3' host='9'><Parameter name='Image'/><Curve start='0,0,0' end='2,0,0' mid='1,1,0'/></Element>
  <Element class='Rebar' id='4' host='1'><Parameter name='Mark' value='R3'/><Parameter name='Image'/></Element>
  <Element class='FamilyInstance' id='9' category='Structural Framing'><Parameter name='Mark' value='B9'/></Element>
</Document>";

    /// <summary>
    /// The injector is shared across tests. Its Set…ToolSettingsPath calls choose the tool folder
    /// that the next settings Save or load uses.
    /// </summary>
    private static readonly FramingSettingsPathsInjector Injector = new FramingSettingsPathsInjector();

    private static TestModel Run(string header, params long[] selection)
    {
        var m = TestModel.FromXml(Model);
        m.UiDoc.Selection.SetElementIds(selection.Select(i => new ElementId(i)).ToList());
        MenuHelper.Run(new ImagesViewModel(Injector), header, m.UiApp);
        return m;
    }

    /// <summary>
    /// File names are sorted so the comparison does not depend on the order Directory.GetFiles
    /// returns.
    /// </summary>
    private static string[] Files(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();

    /// <summary>
    /// A missing value becomes "" to match the empty expectations in the InlineData.
    /// </summary>
    private static string Image(TestModel m, long id) => TestModel.Param(m.Doc.GetElement(new ElementId(id)), "Image") ?? "";

    /// <summary>
    /// Each rebar with curves gets a png named by its mark, or by its id when it has none (3.png);
    /// rebar 4 has no curves and gets nothing. Selecting host 1 with rebar 3 images only rebar 3,
    /// while By Host on host 1 images only rebar 2.
    /// </summary>
    [Theory]
    [InlineData("Create Rebar Images", new long[0], "R1.png", "3.png")]
    [InlineData("Rebar Images For Selected", new long[] { 3, 1 }, "", "3.png")]
    [InlineData("Rebar Images By Host", new long[] { 1 }, "R1.png", "")]
    public void Rebar_entries_draw_one_png_per_rebar_with_curves_and_write_its_name(string header, long[] selection, string image2, string image3)
    {
        using var scope = new SettingsScope(null);
        var folder = TestModel.TempFolder();
        ConfigureImagesPaths.Save(folder);

        var m = Run(header, selection);

        // Empty expectations are dropped, so only files actually written are compared.
        Assert.Equal(new[] { image2, image3 }.Where(f => f != "").OrderBy(f => f), Files(folder));
        // Rebar 4 has no curves, so its Image parameter is expected to stay empty.
        Assert.Equal(new[] { image2, image3, "" }, new[] { Image(m, 2), Image(m, 3), Image(m, 4) });
    }

    [Fact]
    public void Configuration_saves_size_and_line_width_that_the_next_image_uses()
    {
        using var scope = new SettingsScope(null);
        var folder = TestModel.TempFolder();
        ConfigureImagesPaths.Save(folder);
        new RebarImageConfigurationViewModel { ImageSize = 64, LineWidth = 5 }.Save();
        Injector.SetSortMarkToolSettingsPath();

        Run("Rebar Images For Selected", 2);

        using var image = new Bitmap(Path.Combine(folder, "R1.png"));
        Assert.Equal(64, image.Width);
        // Counts dark pixels (red below 128) down the middle column x = 32. The 5-pixel line
        // crossing it should give about 5, and 4 to 6 is accepted.
        var thickness = Enumerable.Range(0, 64).Count(y => image.GetPixel(32, y).R < 128);
        Assert.InRange(thickness, 4, 6);
    }

    [Fact]
    public void Rebar_entries_read_the_smartassemblies_settings_and_qr_the_sortmark_settings()
    {
        using var scope = new SettingsScope(null);
        string rebarFolder = TestModel.TempFolder(), qrFolder = TestModel.TempFolder();
        // The injector is switched before each Save so each tool's settings land in that tool's
        // own folder.
        Injector.SetSmartAssembliesToolSettingsPath();
        new RebarImageSettings { ImagesFolder = rebarFolder }.Save();
        Injector.SetSortMarkToolSettingsPath();
        new SortMarkSettings { ImagesFolder = qrFolder }.Save();

        Run("Create Rebar Images");
        // QR files are named from the mark plus "_QR.png": B9 for host 9 and R1 for rebar 2.
        Run("QR Barcode Generator", 9, 2);

        // Rebar images go only to the SmartAssemblies folder and QR images only to the SortMark
        // folder.
        Assert.Equal(new[] { "3.png", "R1.png" }, Files(rebarFolder));
        Assert.Equal(new[] { "B9_QR.png", "R1_QR.png" }, Files(qrFolder));
    }

    [Fact]
    public void Save_location_points_the_qr_entry_at_the_folder_too()
    {
        using var scope = new SettingsScope(null);
        var folder = TestModel.TempFolder();

        // Saving the images location alone also sends the QR output to that folder.
        ConfigureImagesPaths.Save(folder);
        Run("QR Barcode Generator", 9);

        Assert.Equal(new[] { "B9_QR.png" }, Files(folder));
    }
}
