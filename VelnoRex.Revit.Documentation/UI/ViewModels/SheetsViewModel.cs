using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.Commands;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.FramingDimensioning.Plugin.Starts;
using VelnoRex.Revit.SmartSheets.Commands;
using VelnoRex.Revit.SmartViews.Commands;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;
using Ac.Mui;

namespace VelnoRex.Revit.Documentation.UI.ViewModels;

/// <summary>
/// Menu view model for the sheet tools. Each entry points the shared settings injector at the right
/// tool before starting its command.
/// </summary>
internal class SheetsViewModel : IMovableMenuViewMainVM, IDisposable
{
    #region Constructor

    private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
    public OpenAsyncCollapsableSubView MyOpenAsyncView { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// Static, so the flag is shared by every instance. It starts true, and each constructor
    /// overwrites it. The last instance created or disposed decides what Disposed reports.
    /// </summary>
    private static bool _disposed = true;
    public static bool Disposed => _disposed;


    public void Dispose()
    {
        _disposed = true;
    }

    public SheetsViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
    {
        _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

        // Localized titles may hold line breaks. Removing "\r\n" keeps the menu header on one
        // line.
        Title = Localization
            .GetString("cSheetsMainView")
            .Replace("\r\n", "");

        // With the default false, Disposed reads false once a menu is built. Passing true makes it
        // report disposed straight away.
        _disposed = ignoreDispose;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Iterator method, so each TaskAction is built only as the menu enumerates. Entries appear in
    /// the order they are yielded.
    /// </summary>
    IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
    {
        yield return new TaskAction(action: CreateSharedParameters,
            headerSubMenuItem: Localization.GetString("CreateSharedParameters"),
            imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/8Sheets/1._Create_Shared_Parameters.png",
            imageLocationSize: "16",
            name: "0",
            customTooltip: new CustomTooltip(
                Localization.GetString("CreateSharedParameters"),
                Localization.GetString("CreateSharedParametersTooltip"))
            );
        yield return new TaskAction(action: ManageSheets,
            headerSubMenuItem: Localization.GetString("ManageSheets"),
            imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/8Sheets/2._Manage_Sheets32.png",
            imageLocationSize: "32",
            name: "0",
            customTooltip: new CustomTooltip(
                Localization.GetString("ManageSheets"),
                Localization.GetString("ManageSheetsTooltip"))
        );
        yield return new TaskAction(action: ManageViewports,
            headerSubMenuItem: Localization.GetString("ManageViewports"),
            imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/8Sheets/3._Manage_Viewports32.png",
            imageLocationSize: "32",
            name: "0",
            customTooltip: new CustomTooltip(
                Localization.GetString("ManageViewports"),
                Localization.GetString("ManageViewportsTooltip"))
        );
        yield return new TaskAction(action: DistributeViewsOnSheet,
            headerSubMenuItem: Localization.GetString("DistributeViewsOnSheet"),
            imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/8Sheets/4._Distribute_Views_On_Sheets32.png",
            imageLocationSize: "32",
            name: "1",
            customTooltip: new CustomTooltip(
                Localization.GetString("DistributeViewsOnSheet"),
                Localization.GetString("DistributeViewsOnSheetTooltip"))
            );
        yield return new TaskAction(action: DistributeViewsOnSheetConfiguration,
            headerSubMenuItem: Localization.GetString("DistributeViewsOnSheetConfiguration"),
            imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/8Sheets/5._Distribute_Views_On_Sheets_Configuration32.png",
            imageLocationSize: "32",
            name: "1",
            customTooltip: new CustomTooltip(
                Localization.GetString("DistributeViewsOnSheetConfiguration"),
                Localization.GetString("DistributeViewsOnSheetConfigurationTooltip"))
            );
    }

    /// <summary>
    /// Sets the sheet tool's settings path first so the command starts with the sheet tool's
    /// settings loaded. The licence check is turned off for this start.
    /// </summary>
    public void CreateSharedParameters(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

        var commandCreateParameters = new CommandCreateParameters() { CheckForLicence = false };

        var r = commandCreateParameters.Start(uiApp);
    }

    public void ManageSheets(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

        var commandEditSheets = new cManageSheets() { CheckForLicence = false };

        var r = commandEditSheets.Start(uiApp);
    }

    public void ManageViewports(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

        var commandEditViewport = new cViewports() { CheckForLicence = false};

        var r = commandEditViewport.Start(uiApp);
    }

    /// <summary>
    /// Unlike the other sheet commands, this one loads the common tool settings, not the sheet
    /// tool's settings path.
    /// </summary>
    public void DistributeViewsOnSheet(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetCommonToolSettings();

        Result r = new cPlaceSheet().Start(uiApp);
    }

    /// <summary>
    /// Sets no settings path before starting, so it runs with whatever path the injector last set.
    /// </summary>
    public void DistributeViewsOnSheetConfiguration(UIApplication uiApp)
    {
        new cDistributeViewsOnSheetConfiguration().StartExecute(uiApp);


    }

    #endregion

}
