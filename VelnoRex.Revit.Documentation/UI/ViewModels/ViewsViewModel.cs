using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.Commands;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartViews.Commands;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;
using Ac.Mui;
using VelnoRex.Revit.FramingExtensions4D;
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses;
using VelnoRex.Revit.FramingDimensioning.Plugin.Starts;

namespace VelnoRex.Revit.Documentation.UI.ViewModels;

    /// <summary>
    /// Menu view model for the view tools. Single- and multi-element variants share a command class
    /// and differ only by the bool passed to it.
    /// </summary>
    public class ViewsViewModel : IMovableMenuViewMainVM, IDisposable
    {
        #region Constructor

        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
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

        public ViewsViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
        {
            _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

            // Localized titles may hold line breaks. Removing "\r\n" keeps the menu header on one
            // line.
            Title = Localization
                .GetString("cViewsMainView")
                .Replace("\r\n", "");

            _disposed = ignoreDispose;

            // Every new instance resets the global frame host type, which can overwrite a value
            // another tool set before this menu was built.
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.ElementOrView;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Iterator method, so its body runs only when the menu starts enumerating, not when the
        /// method is called. Entries appear in the order they are yielded.
        /// </summary>
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            // Because of deferred execution, this runs again on each enumeration. It restores
            // ElementOrView even if something changed it after construction.
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.ElementOrView;

            yield return new TaskAction(action: CreateSingleElementViews,
                headerSubMenuItem: Localization.GetString("CreateSingleElementViews"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/1._Create_Single-Element_Views32.png",
                imageLocationSize: "32",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("CreateSingleElementViews"),
                    Localization.GetString("CreateSingleElementViewsTooltip"))
            );
            yield return new TaskAction(action: CreateMultiElementViews,
                headerSubMenuItem: Localization.GetString("CreateMultiElementViews"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/2._Create_Multi-Elements_Views32.png",
                imageLocationSize: "32",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("CreateMultiElementViews"),
                    Localization.GetString("CreateMultiElementViewsTooltip"))
            );
            yield return new TaskAction(action: ViewsConfiguration,
                headerSubMenuItem: Localization.GetString("ViewsConfiguration"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/3._View_Configurations32.png",
                imageLocationSize: "32",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("ViewsConfiguration"),
                    Localization.GetString("ViewsConfigurationTooltip"))
                );
            yield return new TaskAction(action: UpdateSingleElementViews,
                headerSubMenuItem: Localization.GetString("UpdateSingleElementViews"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/4._Update_Single-Element_Views16.png",
                imageLocationSize: "16",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("UpdateSingleElementViews"),
                    Localization.GetString("UpdateSingleElementViewsTooltip"))
            );
            yield return new TaskAction(action: UpdateMultiElementViews,
                headerSubMenuItem: Localization.GetString("UpdateMultiElementViews"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/5._Update_Multi-Element_Views16.png",
                imageLocationSize: "16",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("UpdateMultiElementViews"),
                    Localization.GetString("UpdateMultiElementViewsTooltip"))
            );
            yield return new TaskAction(action: DeleteSingleElementViews,
                headerSubMenuItem: Localization.GetString("DeleteSingleElementViews"),
                imageLocationSource: @"pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/1Views/6._Delete_Single-Element_Views16.png",
                imageLocationSize: "16",
                name: "0",
                customTooltip: new CustomTooltip(
                    Localization.GetString("DeleteSingleElementViews"),
                    Localization.GetString("DeleteSingleElementViewsTooltip"))
            );
        }

        /// <summary>
        /// Each view command first points the injector at the views tool settings, so the command
        /// starts with those settings loaded.
        /// </summary>
        public void CreateSingleElementViews(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();

            // false selects the single-element form. CreateMultiElementViews passes true to the
            // same class.
            Result r = new SmartViewsGenerate(false).Start(uiApp);
        }

        public void CreateMultiElementViews(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();

            Result r = new SmartViewsGenerate(true).Start(uiApp);
        }

        /// <summary>
        /// Sets no settings path before starting, so it runs with whatever path the injector last
        /// set.
        /// </summary>
        public void ViewsConfiguration(UIApplication uiApp)
        {
            new cViewsConfiguration().StartExecute(uiApp);
        }

        public void UpdateSingleElementViews(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();

            // false selects the single-element form. UpdateMultiElementViews passes true to the
            // same class.
            Result r = new SmartViewsUpdate(false).Start(uiApp);
        }

        public void UpdateMultiElementViews(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();

            Result r = new SmartViewsUpdate(true).Start(uiApp);
        }

        public void DeleteSingleElementViews(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            Result r = new cDeleteViews().Start(uiApp);
        }

        #endregion

    }
