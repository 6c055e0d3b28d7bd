/*
 * Tests three dimension-configuration windows against a settings file the constructor writes fresh
 * for each test: configurations A and B, with B selected. A unique tool folder is set through the
 * _HACK value, and Dispose deletes the file and that folder, so tests never share saved state.
 * _closed records, in order, every bool a window raises through Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using VelnoRex.Utilities.AppDomainUtils;
using Xunit;

namespace VelnoRex.Tests;

[Collection("AppDomain")]
public class DimensionConfigurationViewModelsTests : IDisposable
{
    private readonly List<bool> _closed = new List<bool>();

    public DimensionConfigurationViewModelsTests()
    {
        // A new GUID per test instance keeps each test's tool folder separate.
        ConfigAppDomain.SetValue("ApplicationData_SubProductF29_HACK", "tests-" + Guid.NewGuid().ToString("N"));
        ApplicationData.SerializeXml(new DimensionConfigurations
        {
            SelectedConfigurationName = "B",
            Configurations = { new DimensionConfiguration { Name = "A" }, new DimensionConfiguration { Name = "B" } }
        }, DimensionConfigurations.FileName);
    }

    public void Dispose()
    {
        ApplicationData.DeleteFile(DimensionConfigurations.FileName);
        Directory.Delete(ApplicationData.GetApplicationDataAndToolFolder(), true);
    }

    [Fact]
    public void Load_reads_the_settings_file_and_CloseView_raises_Close_saving_only_on_true()
    {
        var vm = new DimensionConfigurationMainViewModel();
        vm.Close += _closed.Add;
        vm.Load();
        Assert.Equal(new[] { "A", "B" }, vm.Configurations.Select(c => c.Name));
        Assert.Equal("B", vm.SelectedConfiguration.Name);

        vm.SelectedConfiguration = vm.Configurations[0];
        // CloseView(false) raises Close with false and leaves the saved selection at B. OK then
        // raises true and saves A.
        vm.CloseView(false);
        Assert.Equal("B", DimensionConfigurations.Load().SelectedConfigurationName);
        vm.OkCommand.Execute(null);
        Assert.Equal(new[] { false, true }, _closed);
        Assert.Equal("A", DimensionConfigurations.Load().SelectedConfigurationName);
    }

    [Fact]
    public void Selection_starts_at_the_saved_choice_and_OK_closes_only_with_a_configuration()
    {
        var vm = new ConfigurationSelectionMainViewModel();
        vm.Close += _closed.Add;
        Assert.Equal("B", vm.SelectedConfiguration.Name);

        vm.SelectedConfiguration = null;
        // With no configuration selected, OK raises no Close at all.
        vm.OkCommand.Execute(null);
        Assert.Empty(_closed);
        vm.SelectedConfiguration = vm.Configurations[0];
        vm.OkCommand.Execute(null);
        Assert.Equal(new[] { true }, _closed);
    }

    [Fact]
    public void Without_a_settings_file_the_settings_window_edits_a_Default_configuration_and_saves_it_on_OK()
    {
        // Deleting the file first makes the window start from a configuration named Default.
        ApplicationData.DeleteFile(DimensionConfigurations.FileName);
        var vm = new ConfigurationSettingsMainViewModel();
        Assert.Equal("Default", vm.Configuration.Name);

        vm.Configuration.MeasureCuts = true;
        // CloseView(true) saves, so loading again returns the edited MeasureCuts.
        vm.CloseView(true);
        Assert.True(DimensionConfigurations.Load().GetSelectedConfiguration().MeasureCuts);
    }
}
