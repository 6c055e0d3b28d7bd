/*
 * These tests drive the Views menu of the documentation menu view model against a test model
 * holding one section view type and two family instances 10 units apart on X. They check the names
 * and crop boxes of the single-element and multi-element section views it creates, and how the
 * update and delete commands treat moved and deleted elements.
 */
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartViews;
using VelnoRex.Revit.SmartViews.ViewModels;
using VelnoRex.Tests.Helpers;
using VelnoRex.Utilities.AppDomainUtils;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class ViewsMenuTests
{
    private readonly TestModel _m = new TestModel();
    private readonly FamilyInstance _a, _b;
    private readonly IMovableMenuViewMainVM _views;

    public ViewsMenuTests()
    {
        // A section view family type must be present for the commands to create `ViewSection`
        // elements.
        _m.Add(new ViewFamilyType { ViewFamily = ViewFamily.Section, Name = "Section" });
        _a = _m.Add(new FamilyInstance { Name = "A", Location = new LocationPoint(XYZ.Zero) });
        _b = _m.Add(new FamilyInstance { Name = "B", Location = new LocationPoint(new XYZ(10, 0, 0)) });
        // The documentation menu is expected to hold exactly one `ViewsViewModel`.
        _views = new DocumentationMenuViewModel(_m.UiApp).Menus.OfType<ViewsViewModel>().Single();
    }

    private ViewSection View(string name) => _m.Doc.Elements.OfType<ViewSection>().SingleOrDefault(v => v.Name == name);

    [Fact]
    public void Create_views_with_the_saved_configuration_single_and_multi()
    {
        using var scope = new SettingsScope("SmartViews");
        var configuration = new SmartViewsConfigurationViewModel();
        configuration.Settings.ViewOffset = 2;
        configuration.Settings.NamePrefix = "Q-";
        configuration.Save();
        // This sets the framing settings hack key for the run.
        ConfigAppDomain.SetValue(FramingSettingsPathsInjector.HackKey, "SmartSheets");

        MenuHelper.Run(_views, "Create Single-Element Views", _m.UiApp);
        // With nothing selected, the create command adds no views.
        Assert.Empty(_m.Doc.Elements.OfType<ViewSection>());

        _m.Select(_a, _b);
        MenuHelper.Run(_views, "Create Single-Element Views", _m.UiApp);
        var crop = View("Q-A").CropBox;
        // With a view offset of 2, the crop for A spans ±2.5 around A's location.
        Assert.Equal((-2.5, 2.5, -2.5, 2.5), (crop.Min.X, crop.Max.X, crop.Min.Y, crop.Max.Y));
        Assert.True(crop.Transform.Origin.IsAlmostEqualTo(XYZ.Zero));
        Assert.True(View("Q-B").CropBox.Transform.Origin.IsAlmostEqualTo(new XYZ(10, 0, 0)));

        MenuHelper.Run(_views, "Create Multi-Element Views", _m.UiApp);
        crop = View("Q-A, B").CropBox;
        // The multi view is centred on the midpoint (5,0,0), and its half-width of 7.5 equals half
        // the 10-unit spread plus 2.5.
        Assert.Equal((-7.5, 7.5), (crop.Min.X, crop.Max.X));
        Assert.True(crop.Transform.Origin.IsAlmostEqualTo(new XYZ(5, 0, 0)));
        MenuHelper.Run(_views, "Create Multi-Element Views", _m.UiApp);
        // Running the command again adds a second view with a " (2)" suffix rather than replacing
        // the first.
        Assert.NotNull(View("Q-A, B (2)"));
    }

    [Fact]
    public void Update_recrops_and_drops_deleted_elements_and_delete_takes_single_views_only()
    {
        // A null scope leaves the default settings in place, which give the "SV-" prefix and a
        // ±1.5 crop.
        using var scope = new SettingsScope(null);
        _m.Select(_a, _b);
        MenuHelper.Run(_views, "Create Single-Element Views", _m.UiApp);
        MenuHelper.Run(_views, "Create Multi-Element Views", _m.UiApp);
        _m.Run(() =>
        {
            _a.Location.Move(new XYZ(3, 0, 0));
            _m.Doc.Delete(_b.Id);
        });

        MenuHelper.Run(_views, "Update Single-Element Views", _m.UiApp);
        // A moved to x=3, so its single view re-crops to 3±1.5, giving 1.5 to 4.5.
        Assert.Equal((1.5, 4.5), (View("SV-A").CropBox.Min.X, View("SV-A").CropBox.Max.X));
        // B's single view survives B's deletion with its origin still at x=10.
        Assert.Equal(10, View("SV-B").CropBox.Transform.Origin.X);
        MenuHelper.Run(_views, "Update Multi-Element Views", _m.UiApp);
        var multi = View("SV-A, B");
        // The multi view keeps its origin at 5, so A at 3 lies at local -2, giving a crop of
        // -2±1.5, which is -3.5 to -0.5.
        Assert.Equal((-3.5, -0.5), (multi.CropBox.Min.X, multi.CropBox.Max.X));
        // The stored element list drops the deleted B.
        Assert.Equal(new[] { _a.Id }, SmartViewElements.Read(multi, true));

        MenuHelper.Run(_views, "Delete Single-Element Views", _m.UiApp);
        // Delete removes both single-element views and leaves the multi view.
        Assert.Equal(new[] { multi.Name }, _m.Doc.Elements.OfType<ViewSection>().Select(v => v.Name));
    }
}
