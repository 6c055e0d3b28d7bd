using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Ac.Mui;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.DynamicLegend.Commands;
using VelnoRex.Revit.Excel2R.Commands;
using VelnoRex.Revit.Excel2R.WinTooltip;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;

namespace VelnoRex.Revit.Documentation.UI.ViewModels
{
    /// <summary>
    /// One of the main able menu UI control's view models
    /// Each provides a header name for tab on the mui, a collection of actions and their visible parameters
    /// </summary>
    internal class LegendsAndDataViewModel : IMovableMenuViewMainVM, IDisposable
    {
        /// <summary>
        /// Supplies the settings-path setters that each task calls before running its command.
        /// </summary>
        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;

        /// <summary>
        /// Owned by this view model and released through Dispose.
        /// </summary>
        private App _tooltipApp;

        /// <summary>
        /// Expander name and main menu item name in revit plugin backstage
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Starts as true, so Disposed reads true before any instance has been constructed.
        /// </summary>
        private static bool _disposed = true;

        /// <summary>
        /// Used to reset automatic disposing in LegendsAndDataViewModels
        /// LegendsAndDataViewModels will automatically unsubscribe from "IDLING"
        /// </summary>
        public static bool Disposed
        {
            // Reflects the state last written by any instance, not only this one.
            get => _disposed;
        }

        /// <summary>
        /// Explicit unsubscribing from IDLING action on UIApp
        /// </summary>
        public void Dispose()
        {
            // Only unsubscribes the idling handler of this instance's tooltip app, but then sets
            // the shared static flag. Other live instances will read Disposed as true even though
            // their own handlers are still subscribed. Calling Dispose twice calls
            // UnsubscribeIdling twice.
            _tooltipApp.UnsubscribeIdling();
            _disposed = true;
        }

        // Controller class of expander view - main menu items in plugin form
        // injecting path for minisettings of plugin
        public LegendsAndDataViewModel(UIApplication uiApp, FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
        {
            // The injector is kept for the lifetime of the view model and shared by all task
            // methods.
            _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;
            // get expander menu name from mui
            Title = Localization.GetString("cLegendsAndDataMainView").Replace("\r\n", "");
            // The disposed flag is static, so it is shared by every instance: constructing any
            // instance overwrites it, and by default it becomes false until some instance calls
            // Dispose. Passing ignoreDispose = true leaves it reporting true from the start.
            _disposed = ignoreDispose;

            // One tooltip app is created per view model and handed to both TooltipOn and
            // TooltipOff. This lets the off command act on the same instance that the on command
            // started, and lets Dispose unsubscribe it.
            _tooltipApp = new App(uiApp);
        }
        // assigning command to expander menu 
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            // The ordering index "0" groups the first four actions into one row. Actions with "1"
            // start after the break line.
            yield return new
                ( ImportDataFromExcel       // 0 - command 
                , Localization.GetString("ImportDataFromExcel") // 1
                , "0"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("ImportDataFromExcel")
                    , Localization.GetString("ImportDataFromExcelTooltip")
                    )
                // 3.2 - image on command button
                ,   "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/1._Import_Data_From_Excel32.png"
                ,   "32"                    // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            yield return new
                (ManageTables               // 0 - command 
                , Localization.GetString("ManageTables") // 1
                , "0"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("ManageTables")
                    , Localization.GetString("ManageTablesTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/2.2_Manage_Tables32.png"        
                , "32"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            yield return new
                (TooltipOn                  // 0 - command 
                , Localization.GetString("TooltipOn")       // 1
                , "0"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("TooltipOn")
                    , Localization.GetString("TooltipOnTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/3._Tooltip_On16.png"      
                , "16"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            yield return new
                (TooltipOff                 // 0 - command 
                , Localization.GetString("TooltipOff")      // 1
                , "0"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("TooltipOff")
                    , Localization.GetString("TooltipOffTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/4._Tooltip_Off16.png"  
                , "16"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            // break line after
            yield return new
                (LoadSampleAnnotations      // 0 - command 
                , Localization.GetString("LoadSampleAnnotations") // 1
                , "1"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("LoadSampleAnnotations")
                    , Localization.GetString("LoadSampleAnnotationsTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/5._Load_Sample_Annotations16.png"             
                , "16"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            // Uses a 32 px icon while its neighbours use 16. Icon sizes are expected to be
            // multiples of 16.
            yield return new
                (CreateEditLegend           // 0 - command 
                , Localization.GetString("CreateEditLegend") // 1
                , "1"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("CreateEditLegend")
                    , Localization.GetString("CreateEditLegendTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/6._Create-Edit_Legend32.png"          
                , "32"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            yield return new
                (CreateEditLegendWithPreselectedTypes // 0 - command 
                , Localization.GetString("CreateEditLegendWithPreselectedTypes") // 1
                , "1"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("CreateEditLegendWithPreselectedTypes")
                    , Localization.GetString("CreateEditLegendWithPreselectedTypesTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/7.2_Create-Edit_Legend16.png" 
                , "16"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
            yield return new
                (UpdateAllLegends           // 0 - command 
                , Localization.GetString("UpdateAllLegends") // 1
                , "1"                       // 2 - task index ordering
                , new                       // 3.1 - tooltip
                    CustomTooltip
                    ( Localization.GetString("UpdateAllLegends")
                    , Localization.GetString("UpdateAllLegendsTooltip")
                    )
                // 3.2 - image on command button
                , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/7LegendsAndData/8._Update_All_Legends16.png" 
                , "16"                      // 4 - icon size, multiplicity of 16, foe example 48, 64 etc
                );
        }

        //
        // MAIN TASKS SECTION
        // 

        public void ImportDataFromExcel(UIApplication uiApp)
        {            
            // The path setter is passed as a delegate rather than being called here first, so this
            // command decides when the settings path is applied. The other tasks call it
            // themselves before starting their command.
            var result = new CommandExcel2R().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath, false);
        }

        public void ManageTables(UIApplication uiApp)
        {
            // The settings path must be set before the command is constructed and started, so that
            // it reads the settings from that path. Every task except ImportDataFromExcel repeats
            // this step for that reason.
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            // The licence check is turned off for the commands started from this menu.
            var cmd = new CommandExcel2RUpdate() { CheckForLicence = false };
            var result = cmd.Start(uiApp);
        }

        public void TooltipOn(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            // Passes the shared tooltip app, so the on and off state persists between the two
            // buttons for the life of this view model.
            var result = new CommandToolTipOn().Start(uiApp, _tooltipApp, false);
        }

        public void TooltipOff(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            var result = new CommandToolTipOff().Start(uiApp, _tooltipApp, false);
        }

        public void LoadSampleAnnotations(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            var cmd = new CommandLoadExampleTags() { CheckForLicence = false };
            var result = cmd.Start(uiApp);
        }

        public void CreateEditLegend(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            var cmd = new CommandLegendNew() { CheckForLicence = false };
            var result = cmd.Start(uiApp);
        }

        public void CreateEditLegendWithPreselectedTypes(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            var cmd = new CommandLegendNewPreselect() { CheckForLicence = false };
            var result = cmd.Start(uiApp);
        }

        public void UpdateAllLegends(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartSheetsToolSettingsPath();

            var cmd = new CommandLegendUpdate() { CheckForLicence = false };
            var result = cmd.Start(uiApp);
        }
    }
}
