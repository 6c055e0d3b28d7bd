/*
 * Runs the SmartTags entries of the Numbering & tags menu on the model that Model builds, and
 * compares the resulting tags through the compact string that Tags produces. Entries run through
 * SortMarkCommandsTests.Run, imported statically, which starts the given headers in order on one
 * menu instance. Actions builds the same menu to read the task actions it offers, and the last two
 * tests use it to check which entries and tooltip images appear. Settings saved in a test, such as
 * the tag configuration or the active links, take effect in the "Tag Elements" run that follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.Products;
using Autodesk.Revit.DB;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Revit.Documentation;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.UI.ViewModels;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;
using VelnoRex.Revit.SmartTags.Commands.LinkedFiles;
using VelnoRex.Revit.SmartTags.ViewModels;
using VelnoRex.Tests.Helpers;
using Xunit;
using static VelnoRex.Tests.SortMarkCommandsTests;

namespace VelnoRex.Tests;

/// <summary>The SmartTags entries of the Numbering &amp; tags menu, and the menu's own choices.</summary>
[Collection("AppDomain")]
public class SmartTagsMenuTests
{
    /// <summary>
    /// Plan view 1 cropped to x -1..101, y -1..12; doors 10 and 11, door 12 tagged by 20; link 30 (turned 90 degrees, moved 100
    /// along X) holding door 5 at 1,0 and door 6 at 50,0, which lies outside the crop.
    /// </summary>
    private static TestModel Model(bool linkLoaded = true)
    {
        // The link file is written into the folder the model is loaded from, so the link's
        // relative path "other.xml" resolves there. With linkLoaded false the file is absent, and
        // the link is not loaded.
        var folder = TestModel.TempFolder();
        if (linkLoaded) File.WriteAllText(Path.Combine(folder, "other.xml"), "<Document><Element class='FamilyInstance' id='5' category='Doors' point='1,0,0'/>" +
            "<Element class='FamilyInstance' id='6' category='Doors' point='50,0,0'/></Document>");
        return TestModel.FromXml("<Document><Element class='ViewPlan' id='1' name='L1' cropActive='true'><CropBox min='-1,-1,0' max='101,12,0'/></Element><Element class='FamilySymbol' id='3' name='Door Tag' category='Door Tags'/>" +
            "<Element class='FamilyInstance' id='10' category='Doors' point='0,0,0'/><Element class='FamilyInstance' id='11' category='Doors' point='5,0,0'/>" +
            "<Element class='FamilyInstance' id='12' category='Doors' point='9,9,0'/><Element class='IndependentTag' id='20' ownerView='1' tagged='12'/>" +
            "<Element class='RevitLinkInstance' id='30' name='other.xml : 1' path='other.xml' offset='100,0,0' linkRotation='1.5707963267949'/></Document>", folder);
    }

    /// <summary>Each tag as "tagged element (link:element) @ head x,y", with its type.</summary>
    private static string Tags(TestModel m) => string.Join(" ", m.Doc.Elements.OfType<IndependentTag>().Select(t =>
        (t.LinkInstanceId == ElementId.InvalidElementId ? $"{t.TaggedLocalElementId}" : $"{t.LinkInstanceId}:{t.LinkedElementId}") +
        $"@{Math.Round(t.TagHeadPosition.X)},{Math.Round(t.TagHeadPosition.Y)}/{t.GetTypeId()}"));

    private static List<TaskAction> Actions(TestModel m)
    {
        using var menu = new NumberingAndTagsViewModel(m.UiApp, new FramingSettingsPathsInjector());
        // ToList runs before the using block disposes the menu, so the returned list is complete
        // when the menu goes away.
        return ((IMovableMenuViewMainVM)menu).CreateTaskActions().ToList();
    }

    [Fact]
    public void Tag_elements_tags_the_untagged_doors_of_the_view_and_of_the_link_inside_the_view_once()
    {
        using var scope = new SettingsScope(null);
        var m = Model();
        // "Tag Elements" runs twice, so the expected string also shows that the second run adds no
        // duplicates. Door 10 at 0,0 gets a head at 0,1 with type 3. Linked door 5 at 1,0 turns to
        // 0,1, moves to 100,1 and gets its head at 100,2. Linked door 6 lands at 100,50, outside
        // the crop, and door 12 keeps only tag 20.
        Run(m, "Tag Elements", "Tag Elements");
        Assert.Equal("12@0,0/-1 10@0,1/3 11@5,1/3 30:5@100,2/3", Tags(m));
    }

    [Fact]
    public void Tag_selected_update_and_delete_work_on_the_selection_or_on_the_view()
    {
        using var scope = new SettingsScope(null);
        var m = Model();
        m.Select(m.Doc.GetElement(new ElementId(10)));
        Run(m, "Tag Selected Elements");
        var tag = m.Doc.Elements.OfType<IndependentTag>().Last();
        // Doors 10 and 12 move by 2,1 to 2,1 and 11,10, and their tags stay where they are until
        // updated.
        m.Run(() => Array.ForEach(new[] { 10, 12 }, id => m.Doc.GetElement(new ElementId(id)).Location.Move(new XYZ(2, 1, 0))));
        m.Select(tag);
        Run(m, "Update Selected Tags");
        // Updating the selected tag puts door 10's head one unit above the door, at 2,2. Tag 20
        // stays at 0,0 because it is not selected.
        Assert.Equal("12@0,0/-1 10@2,2/3", Tags(m));
        Run(m, "Change-Update Tags in View");
        // The view-wide update also moves tag 20 to 11,11, one unit above door 12.
        Assert.Equal("12@11,11/-1 10@2,2/3", Tags(m));
        Run(m, "Delete Selected Tags");
        // The selection still holds the new tag, so only that tag is deleted.
        Assert.Equal("12@11,11/-1", Tags(m));
        Run(m, "Delete Tags in View");
        Assert.Equal("", Tags(m));
    }

    [Fact]
    public void Tag_configuration_saves_through_the_executor_and_tagging_follows_it()
    {
        using var scope = new SettingsScope("SmartViews");
        var m = Model();
        var configuration = new TagsConfigurationViewModel(m.Doc, TaggingConfiguration.Load(), new ActionExecutor(m.UiApp));
        Assert.Equal(new[] { "Door Tag" }, configuration.TagTypeNames);
        configuration.Categories[0].OffsetX = -2;
        configuration.Categories[0].TagTypeName = "Tag not in this model";
        configuration.Save();
        Run(m, "Tag Elements");
        // OffsetX -2 moves each new head two units left: door 10 to -2,1 and the linked door to
        // 98,2. A tag type name that matches nothing in the model leaves the tags with type -1.
        Assert.Equal("12@0,0/-1 10@-2,1/-1 11@3,1/-1 30:5@98,2/-1", Tags(m));
    }

    [Fact]
    public void Active_linked_files_entry_needs_a_loaded_link_and_unticked_links_are_not_tagged()
    {
        using var scope = new SettingsScope("SmartViews");
        Assert.DoesNotContain(Actions(Model(false)), a => a.HeaderSubMenuItem == "Active Linked Files Settings");
        var m = Model();
        Assert.Contains(Actions(m), a => a.HeaderSubMenuItem == "Active Linked Files Settings");
        var links = new LinkedFilesConfigViewModel(m.Doc, TaggingConfiguration.Load());
        // The one link starts out active. Unticking it and saving keeps linked door 5 untagged in
        // the next run.
        Assert.True(links.Links.Single().IsActive);
        links.Links[0].IsActive = false;
        links.Save();
        Run(m, "Tag Elements");
        Assert.Equal("12@0,0/-1 10@0,1/3 11@5,1/3", Tags(m));
    }

    [Fact]
    public void Russian_tooltip_images_only_for_the_russian_package()
    {
        var m = Model(false);
        // Images rebuilds the actions on each call, so the second call sees the swapped package.
        // Actions without a tooltip image are left out.
        string Images() => string.Join(" ", Actions(m).Select(a => a.CustomTooltip.ImageSource).Where(i => i != null).Select(Path.GetFileNameWithoutExtension));
        Assert.Equal("Sort_Grids Element_Numbering Sort_Mark_Z Sort_Mark_XY Swing_Direction FlipMirror_Orientation Orientation", Images());
        var installed = CurrentPackage.InstalledPackage;
        try
        {
            // The package keeps its id but gets the language "ru". The finally restores the
            // original, because the installed package is global.
            CurrentPackage.InstalledPackage = new InstalledPackageBase(installed.Id, "ru");
            Assert.Equal("Sort_GridsRU Element_Numbering Sort_Mark_Z Sort_Mark_XY Swing_DirectionRU FlipMirror_OrientationRU OrientationRU", Images());
        }
        finally
        {
            CurrentPackage.InstalledPackage = installed;
        }
    }
}
