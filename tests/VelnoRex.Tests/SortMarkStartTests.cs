/*
 * These xUnit tests check SortMark start-up and shutdown, the failure raised when the add-in
 * package lacks a component, grid auto-sorting, and the `ConfigAppDomain` and `ApplicationData`
 * helpers. Several tests read or write process-wide AppDomain data and settings files, so they
 * restore what they change through `SettingsScope` or `finally` blocks. One test also builds a
 * second AppDomain so that static initialisation runs against a package file the test writes
 * itself.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Extentions.Common.Controls.SortGrids;
using VelnoRex.Revit.SortMark.Applications;
using VelnoRex.Revit.SortMark.Settings;
using VelnoRex.Tests.Helpers;
using VelnoRex.Utilities.AppDomainUtils;
using Xunit;

namespace VelnoRex.Tests;

/// <summary>
/// The shared collection keeps xUnit from running these tests at the same time as others that
/// change the same AppDomain values.
/// </summary>
[Collection("AppDomain")]
public class SortMarkStartTests
{
    [Fact]
    public void OnStartup_with_the_package_succeeds_and_builds_the_ribbon()
    {
        var app = new UIControlledApplication();
        Assert.Equal(Result.Succeeded, new StartUp().OnStartup(app));
        // Start-up is expected to set the localisation language to "en" and the sub-product value
        // to "SortMark" as side effects.
        Assert.Equal("en", Ac.Mui.Localization.Language);
        Assert.Equal("SortMark", ConfigAppDomain.GetValue("ApplicationData_SubProductF29", ""));
        Assert.Contains(app.Panels, p => p.Name == "SortMark" && p.GetItems().Count > 0);
        // Shutdown runs on the same application object, after the ribbon panel has been checked.
        Assert.Equal(Result.Succeeded, new StartUp().OnShutdown(app));
    }

    [Fact]
    public void Component_missing_from_the_package_fails_naming_the_component()
    {
        // Every file from the test output folder is copied, so the new domain can load the same
        // assemblies while reading the test's own package file.
        var folder = TestModel.TempFolder();
        foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        // The package file declares id P1 and lists no components, so looking up the current
        // component in that folder must fail.
        File.WriteAllText(Path.Combine(folder, "PackageContents.xml"), "<Package id='P1' language='en'/>");
        // A separate domain is needed because static initialisation runs once per domain, and this
        // domain's base folder points at the altered package.
        var domain = AppDomain.CreateDomain("package-check", null, new AppDomainSetup { ApplicationBase = folder });
        try
        {
            // The probe derives from `MarshalByRefObject`, so the call runs inside the new domain
            // and only the message string comes back.
            var probe = (PackageProbe)domain.CreateInstanceAndUnwrap(typeof(PackageProbe).Assembly.FullName, typeof(PackageProbe).FullName);
            var message = probe.ComponentError();
            // The message must contain the component identifier and the package id.
            Assert.Contains("BD838221-B785-4556-A80C-0012E44EEDC5", message);
            Assert.Contains("P1", message);
        }
        finally
        {
            // Unloading in `finally` removes the domain even when an assertion fails.
            AppDomain.Unload(domain);
        }
    }

    public class PackageProbe : MarshalByRefObject
    {
        public string ComponentError()
        {
            try
            {
                // Reading the static property triggers the type initialiser, which throws when the
                // component is missing.
                _ = VelnoRex.Revit.Documentation.CurrentComponent.Component;
                return "";
            }
            catch (TypeInitializationException e)
            {
                // The initialiser's exception arrives wrapped, so the inner message holds the text
                // that names the component.
                return e.InnerException.Message;
            }
        }
    }

    [Fact]
    public void Auto_sort_grids_renames_added_grids_while_switched_on()
    {
        var addIn = new AddInId(Guid.NewGuid());
        using var settings = new SettingsScope("SortMark");
        new SortMarkSettings { AutoSortGrids = true }.Save();
        // With `AutoSortGrids` saved as true, this call registers the grid trigger for the given
        // add-in id.
        AutoSortGrids.EnableDisableAutoSortGridsTrigger(addIn);
        var m = new TestModel();
        var b = m.Add(new Grid { Name = "x", Location = new LocationCurve(Line.CreateBound(new XYZ(10, 0, 0), new XYZ(10, 9, 0))) });
        var a = m.Add(new Grid { Name = "y", Location = new LocationCurve(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 9, 0))) });
        var row = m.Add(new Grid { Name = "z", Location = new LocationCurve(Line.CreateBound(new XYZ(0, 5, 0), new XYZ(9, 5, 0))) });
        // Vertical grids are numbered by X, so `a` at x=0 becomes "1" and `b` at x=10 becomes "2",
        // while the horizontal grid `row` is lettered "A".
        Assert.Equal(new[] { "1", "2", "A" }, new[] { a.Name, b.Name, row.Name });

        // Shutdown with the same `ActiveAddInId` removes the trigger.
        new StartUp().OnShutdown(new UIControlledApplication { ActiveAddInId = addIn });
        m.Add(new Grid { Name = "w", Location = new LocationCurve(Line.CreateBound(new XYZ(-5, 0, 0), new XYZ(-5, 9, 0))) });
        // After shutdown, a new grid at x=-5 leaves `a` as "1", so no renumbering took place.
        Assert.Equal("1", a.Name);

        new SortMarkSettings { AutoSortGrids = false }.Save();
        AutoSortGrids.EnableDisableAutoSortGridsTrigger(addIn);
        // With the setting saved as false, the same toggle call unregisters the updater.
        Assert.False(UpdaterRegistry.IsUpdaterRegistered(new GridUpdater(addIn).GetUpdaterId()));
    }

    [Fact]
    public void ConfigAppDomain_values_and_product_rules()
    {
        ConfigAppDomain.SetValue("test.key", "v");
        Assert.Equal("v", ConfigAppDomain.GetValue("test.key", "d"));
        // A missing key returns the supplied default.
        Assert.Equal("d", ConfigAppDomain.GetValue("test.missing", "d"));
        AppDomain.CurrentDomain.SetData(ConfigAppDomain.DesiredLanguageDomainKey, null);
        // When no desired language is stored, the caller's default "fr" is returned.
        Assert.Equal("fr", ConfigAppDomain.GetDesiredLanguage("fr"));
        ConfigAppDomain.SetDesiredLanguage(" ");
        // A whitespace-only language stored in the domain gives "en" instead of the caller's
        // default.
        Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage("fr"));
        AppDomain.CurrentDomain.SetData(ConfigAppDomain.DesiredLanguageDomainKey, null);
        var sub = ConfigAppDomain.GetValue("ApplicationData_SubProductF29", "");
        try
        {
            ConfigAppDomain.SetValue("ApplicationData_SubProductF29", "DOCUMENTATION");
            Assert.True(ConfigAppDomain.IsSmartDocumentation());
            Assert.False(ConfigAppDomain.IsWoodFramingClt());
            ConfigAppDomain.SetValue("ApplicationData_SubProductF29", "OAK");
            Assert.True(ConfigAppDomain.IsWoodFramingClt());
            // Lower-case "documentation" matches neither product, so the product checks are
            // case-sensitive.
            ConfigAppDomain.SetValue("ApplicationData_SubProductF29", "documentation");
            Assert.False(ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation());
        }
        finally
        {
            // The original sub-product value is restored, because later tests share this domain.
            ConfigAppDomain.SetValue("ApplicationData_SubProductF29", sub);
        }
    }

    [Fact]
    public void ApplicationData_paths_overrides_indexes_and_xml()
    {
        using var scope = new SettingsScope(null);
        ConfigAppDomain.SetValue("ApplicationData_SubProductF29", "Sub");
        var root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        var plain = ApplicationData.GetFileName("a.xml", false);
        // The plain path is the roaming ApplicationData folder, then the scope's product, then the
        // sub-product, then the file name.
        Assert.Equal(Path.Combine(root, scope.Product, "Sub", "a.xml"), plain.Replace('\\', '/'));

        ConfigAppDomain.SetValue("ApplicationData_SubProductF29StaticFolder", "Static");
        ConfigAppDomain.SetValue("ApplicationData_SubProductF29", "CLT");
        // The static-folder value takes effect once the sub-product is "CLT".
        Assert.Contains("/Static/", ApplicationData.GetFileName("a.xml", false).Replace('\\', '/'));
        ConfigAppDomain.SetValue("ApplicationData_SubProductF29_HACK", "Hack");
        // The `_HACK` value then appears in the path as well.
        Assert.Contains("/Hack/", ApplicationData.GetFileName("a.xml", false).Replace('\\', '/'));

        ApplicationData.SerializeXml(new NumberingRule { Prefix = "P" }, "a.xml");
        Assert.Equal("P", ((NumberingRule)ApplicationData.DeserializeXml(typeof(NumberingRule), "a.xml", true)).Prefix);
        Assert.Null(ApplicationData.DeserializeXml(typeof(NumberingRule), "none.xml", true));
        File.WriteAllText(ApplicationData.GetFileName("a1.xml", false), "");
        // Both "a.xml" (just serialised) and "a1.xml" exist, so `AddIndex` moves on to "a2.xml".
        Assert.EndsWith("a2.xml", ApplicationData.GetFileName("a.xml", ApplicationData.FileExistsAction.AddIndex));
        var kept = ApplicationData.GetFileName("a.xml", ApplicationData.FileExistsAction.DeleteOrAddIndex);
        Assert.EndsWith("a.xml", kept);
        // `DeleteOrAddIndex` deletes the existing "a.xml" and hands back the same name.
        Assert.False(File.Exists(kept));

        var folder = Path.GetDirectoryName(plain.Replace('\\', '/'));
        // A backslash subpath with `None` returns the path unchanged, and the test creates that
        // file.
        File.WriteAllText(ApplicationData.GetFileNameInFolder(@"sub\a.xml", folder, ApplicationData.FileExistsAction.None), "");
        // The forward-slash spelling finds the same "sub/a.xml", so `AddIndex` gives "a1.xml".
        Assert.Equal(Path.Combine(folder, "sub", "a1.xml"), ApplicationData.GetFileNameInFolder("sub/a.xml", folder, ApplicationData.FileExistsAction.AddIndex));
    }
}
