/*
 * Checks small helpers one at a time: view-model flags, number padding, segment counts, line
 * comparers, element filters, failure preprocessing, localization and small data holders. Each
 * test builds its input directly, either as plain lines from L or as elements added to a fresh
 * TestModel or read from XML. Model changes are made inside m.Run. The test that changes the
 * global localization language sets it back to English in a finally block, so other tests in the
 * collection still see English.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using VelnoRex.BimCore.Services.ElementProviders;
using VelnoRex.ElementExtentions.StorageClasses;
using VelnoRex.Geometry;
using VelnoRex.Revit.Extentions.Common.Controls;
using VelnoRex.Revit.Extentions.Forms;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update;
using VelnoRex.Revit.SmartAssemblies.ALBEZO.DimensionSystem.DimensionComments;
using VelnoRex.Revit.SmartAssemblies.ALBEZO.ToExtensions;
using VelnoRex.Revit.SmartSheets.Classes;
using VelnoRex.SplitExtentions.HelperClasses;
using VelnoRex.Tests.Helpers;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class SmallPartsTests
{
    /// <summary>
    /// The line runs from the first point to the second in the z = 0 plane, so swapping the point
    /// pairs gives the reversed line that the comparer tests use.
    /// </summary>
    private static Line L(double x0, double y0, double x1, double y1) => Line.CreateBound(new XYZ(x0, y0, 0), new XYZ(x1, y1, 0));

    [Fact]
    public void VisibilityVM_side_or_back_forces_front_and_locks_it()
    {
        var vm = new VisibilityVM { Side = false, Front = false };
        // Subscribing the model's own SettingsChangeed handler is what makes setting Back react.
        // Side starts false, so Back alone drives the change.
        vm.PropertyChanged += vm.SettingsChangeed;
        vm.Back = true;
        // Turning Back on forces Front on and makes it read-only; turning Back off again releases
        // the lock.
        Assert.True(vm.Front);
        Assert.True(vm.IsMainGeomentryFrontReadOnly);
        vm.Back = false;
        Assert.False(vm.IsMainGeomentryFrontReadOnly);
    }

    [Fact]
    public void StringEndNumber_pads_to_the_original_length_with_at_most_two_zeros()
    {
        // The pad fills 7 up to the original digit count, capped at two zeros. Length 2 gives "0",
        // length 5 would need four zeros but gets "00", and 12 already has two digits, so it gets
        // "".
        Assert.Equal("0", new StringEndNumber { OriginalNumberLength = 2 }.GetStringToPad(7));
        Assert.Equal("00", new StringEndNumber { OriginalNumberLength = 5 }.GetStringToPad(7));
        Assert.Equal("", new StringEndNumber { OriginalNumberLength = 2 }.GetStringToPad(12));
    }

    [Fact]
    public void LeftRightManager_only_one_segment_on_one_side_is_single()
    {
        // Single means exactly one segment on one side and none on the other; two on one side or
        // one on each side is not single.
        Assert.True(new LeftRightManager(1, 0).IsTopOrBottomSegmentSingleOne());
        Assert.True(new LeftRightManager(0, 1).IsTopOrBottomSegmentSingleOne());
        Assert.False(new LeftRightManager(1, 1).IsTopOrBottomSegmentSingleOne());
        Assert.False(new LeftRightManager(0, 0).IsTopOrBottomSegmentSingleOne());
        Assert.False(new LeftRightManager(2, 0).IsTopOrBottomSegmentSingleOne());
    }

    [Fact]
    public void LineComparer_reversed_line_is_equal_and_hashes_alike()
    {
        var comparer = new LineComparer();
        // Equality ignores direction, and the hash agrees with it. Distinct relies on both, so the
        // two copies collapse to one.
        Assert.True(comparer.Equals(L(0, 0, 1, 0), L(1, 0, 0, 0)));
        Assert.Equal(comparer.GetHashCode(L(0, 0, 1, 0)), comparer.GetHashCode(L(1, 0, 0, 0)));
        Assert.False(comparer.Equals(L(0, 0, 1, 0), L(0, 0, 2, 0)));
        Assert.Single(new[] { L(0, 0, 1, 0), L(1, 0, 0, 0) }.Distinct(comparer));
    }

    [Fact]
    public void ParallelComparer_reversed_and_scaled_lines_are_parallel_with_one_hash()
    {
        var comparer = new ParallelLinesDirectionEqualityComparer();
        var lines = new[] { L(0, 0, 1, 1), L(5, 5, 2, 2), L(0, 3, 10, 13), L(0, 0, 1, 0) };
        Assert.True(comparer.Equals(lines[0], lines[1]));
        Assert.True(comparer.Equals(lines[0], lines[2]));
        Assert.False(comparer.Equals(lines[0], lines[3]));
        Assert.Equal(2, lines.GroupBy(l => l, comparer).Count());
    }

    [Fact]
    public void ViewBoxFilter_allows_visible_and_null_but_not_hidden()
    {
        var m = new TestModel();
        var view = m.Add(new ViewPlan { Name = "Plan" });
        var shown = m.Add(new Wall { Location = new LocationCurve(L(0, 0, 5, 0)) });
        var hidden = m.Add(new Wall { Location = new LocationCurve(L(0, 5, 5, 5)) });
        // Hiding is done inside a transaction through m.Run, and the filter is built afterwards
        // from the view's current state.
        m.Run(() => view.HideElements(new List<ElementId> { hidden.Id }));
        var filter = new ViewBoxFilter(view);
        Assert.True(filter.Allow(shown));
        Assert.False(filter.Allow(hidden));
        // A null element is let through, not rejected.
        Assert.True(filter.Allow(null));
    }

    [Fact]
    public void DetailLineStyleSetter_sets_only_an_allowed_style()
    {
        var m2 = TestModel.FromXml(@"<Document>
  <Element class='GraphicsStyle' id='1' name='Thin' category='Lines'/>
  <Element class='GraphicsStyle' id='2' name='Wide' category='Lines'/>
  <Element class='DetailLine' id='3' start='0,0,0' end='1,0,0' allowedStyles='1'/>
</Document>");
        var line = (DetailCurve)m2.Doc.GetElement(new ElementId(3));
        var setter = new DetailLineStyleSetter(m2.Doc);
        m2.Run(() => setter.SetDetailLineStyleIfNeeded(line, "Wide"));
        Assert.Null(line.LineStyle);
        m2.Run(() => setter.SetDetailLineStyleIfNeeded(line, "Thin"));
        Assert.Equal("Thin", line.LineStyle.Name);
    }

    [Fact]
    public void CantReplaceWarningSwallower_rolls_back_on_three_attempts_or_CannotMakeType()
    {
        var swallower = new CantReplaceWarningSwallower();
        // Wraps one message in a FailuresAccessor and returns what the swallower decides for it.
        FailureProcessingResult Run(FailureMessage message) =>
            swallower.PreprocessFailures(new FailuresAccessor("t", new[] { message }));
        var tried = new FailureMessage(BuiltInFailures.GeneralFailures.DuplicateValue);
        // Three attempted resolutions on an ordinary duplicate-value failure lead to a rollback.
        // CannotMakeTypeCB rolls back with none attempted. The same failure with no attempts
        // continues.
        tried.AttemptedResolutions.AddRange(new[] { FailureResolutionType.Default, FailureResolutionType.DeleteElements, FailureResolutionType.SkipElements });
        Assert.Equal(FailureProcessingResult.ProceedWithRollBack, Run(tried));
        Assert.Equal(FailureProcessingResult.ProceedWithRollBack, Run(new FailureMessage(BuiltInFailures.FamilyFailures.CannotMakeTypeCB)));
        Assert.Equal(FailureProcessingResult.Continue, Run(new FailureMessage(BuiltInFailures.GeneralFailures.DuplicateValue)));
    }

    [Fact]
    public void CantReplaceWarningSwallower_rollback_undoes_the_transaction()
    {
        var m = new TestModel();
        using var t = new Transaction(m.Doc, "t");
        // The preprocessor is attached through the failure handling options before Start, so it
        // sees the failure posted during the transaction.
        t.GetFailureHandlingOptions().SetFailuresPreprocessor(new CantReplaceWarningSwallower());
        t.Start();
        m.Doc.AddElement(new Wall());
        m.Doc.PostFailure(new FailureMessage(BuiltInFailures.FamilyFailures.CannotMakeTypeCB));
        // Commit reports RolledBack, and the wall added in the transaction is gone.
        Assert.Equal(TransactionStatus.RolledBack, t.Commit());
        Assert.Empty(m.Doc.Elements);
    }

    [Fact]
    public void ListViewFieldsTranslation_english_keeps_other_languages_translate_group_names()
    {
        try
        {
            Ac.Mui.Localization.Language = "en";
            // In English the group name is returned unchanged. Under "de", "Graphics" gives the
            // localized "labelGraphics" string, while "Phasing" stays as it is.
            Assert.Equal("Other", ListViewFieldsTranslation.TranslateGroupField("Other"));
            Ac.Mui.Localization.Language = "de";
            Assert.Equal(Ac.Mui.Localization.GetString(typeof(ListViewFieldsTranslation).Assembly, "labelGraphics", "x"),
                ListViewFieldsTranslation.TranslateGroupField("Graphics"));
            Assert.Equal("Phasing", ListViewFieldsTranslation.TranslateGroupField("Phasing"));
        }
        finally
        {
            Ac.Mui.Localization.Language = "en";
        }
        var rows = new List<ListViewFieldsOrderListClass> { new(null, 0, 2, true), new(null, 1, 0, true) };
        rows.Sort(new ListViewItemSorterForDefaultIndexes());
        // After sorting by default index, the first row holds index 0.
        Assert.Equal(0, rows[0].defaultIndex);
    }

    [Fact]
    public void Localized_attribute_and_browser_strings_fall_back_to_default_then_key()
    {
        // With no resource for the key, the default text "Split" is used and wrapped in the given
        // brackets.
        Assert.Equal("[Split]", new LocalizedAttributeSplitExtensions("noSuchKey", "Split", "[", "]").Description);
        Assert.Equal("Other", VelnoRex.SmartBrowser.Mui.SmartBrowserMui.GetString("labelOther", "x"));
        // A found key returns its text rather than the default "x", and an unknown key with no
        // default comes back as the key itself.
        Assert.Equal("noSuchKey", VelnoRex.SmartBrowser.Mui.SmartBrowserMui.GetString("noSuchKey"));
    }

    [Fact]
    public void InsertedElementData_delete_removes_only_the_first_match()
    {
        var m = new TestModel();
        var host = m.Add(new Wall());
        var inserted = m.Add(new FamilyInstance());
        var data = new InsertedElementData();
        data.AddItem(host, inserted);
        data.AddItem(host, inserted);
        // The same host and inserted pair was added twice, and Delete removes one entry, leaving
        // the other.
        data.Delete(inserted);
        Assert.Single(data.Items);
    }

    [Fact]
    public void ElementsProviderOfType_lists_instances_of_the_class()
    {
        var m = new TestModel();
        m.Add(new Wall());
        m.Add(new WallType());
        m.Add(new FamilyInstance());
        // Only the Wall counts, not the WallType or the FamilyInstance.
        Assert.Single(new ElementsProviderOfType(typeof(Wall)).Provide(m.Doc));
        // The empty validator accepts even a null curve.
        Assert.True(new EmptyValidator().IsCurveValidForFrame(null));
        Assert.Equal(5, ((VelnoRex.Revit.ExcelReader.Utils.IArgument<int>)new VelnoRex.Revit.ExcelReader.Utils.Argument<int>(5)).Value);
    }
}
