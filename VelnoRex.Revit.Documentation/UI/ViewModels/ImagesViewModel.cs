/*
 * Supplies the menu panel for the image tools. The panel's entries are built as TaskActions, each
 * linking a localized label, tooltip, icon and group to a handler method. Each handler creates a
 * new command object and starts it. The injected settings-path injector is passed to most commands
 * as a callback that selects the tool settings path. A static flag records whether the panel is
 * disposed.
 */
using Ac.Mui;
using VelnoRex.Revit.Documentation.Commands;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.Documentation.Menu.cImagesConfigurationFilesLocation;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartAssemblies.Commands.Rebar;
using VelnoRex.Revit.SortMark.Commands;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace VelnoRex.Revit.Documentation.UI.ViewModels
{
    internal class ImagesViewModel : IMovableMenuViewMainVM, IDisposable
    {
        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
        /// <summary>
        /// This flag is static, so it is shared by every instance. Its starting value of true
        /// reports the panel as disposed before any instance is built, and any instance's Dispose
        /// sets it for all of them.
        /// </summary>
        private static bool _disposed = true;

        public string Title { get; set; }

        public static bool Disposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Only the shared flag is reset here. No resources are released.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
        } // Dispose


        /// <summary>
        /// When ignoreDispose is false, which is the default, the constructor marks the panel as
        /// live. Passing true leaves it reported as disposed.
        /// </summary>
        public ImagesViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
        {
            this._framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

            // The line breaks are removed from the localized title so that it shows on one line.
            Title = Localization.GetString("cImagesMainView").Replace("\r\n", "");
            _disposed = ignoreDispose;
        }

        /// <summary>
        /// The iterator runs lazily, so the actions and localized strings are created again each
        /// time the sequence is enumerated. The third argument is "0" for the first four tools, "1"
        /// for the QR generator and "2" for the save location. The last argument matches the size
        /// suffix of each icon file: 32, or 16 for the smaller save-location icon.
        /// </summary>
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            yield return new TaskAction((UIApplication uiApp) => CreateRebarImages(uiApp), Localization.GetString("CreateRebarImages"), "0"
                   , new CustomTooltip(Localization.GetString("CreateRebarImages"), Localization.GetString("CreateRebarImagesTooltip"))
                   , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/1._Create_Rebar_Images32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => RebarImageConfiguration(uiApp), Localization.GetString("RebarImageConfiguration"), "0"
                    , new CustomTooltip(Localization.GetString("RebarImageConfiguration"), Localization.GetString("RebarImageConfigurationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/2._Rebar_Image_Configuration32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => RebarImagesForSelected(uiApp), Localization.GetString("RebarImagesForSelected"), "0"
                    , new CustomTooltip(Localization.GetString("RebarImagesForSelected"), Localization.GetString("RebarImagesForSelectedTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/3._Rebar_Images_For_Selected32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => RebarImagesByHost(uiApp), Localization.GetString("RebarImagesByHost"), "0"
                    , new CustomTooltip(Localization.GetString("RebarImagesByHost"), Localization.GetString("RebarImagesByHostTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/4._Rebar_Images_By_Host32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => QRBarcodeGenerator(uiApp), Localization.GetString("QRBarcodeGenerator"), "1"
                    , new CustomTooltip(Localization.GetString("QRBarcodeGenerator"), Localization.GetString("QRBarcodeGeneratorTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/5._QD-Barcode_Generator32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => ImagesSaveLocation(uiApp), Localization.GetString("ImagesSaveLocation"), "2"
                    , new CustomTooltip(Localization.GetString("ImagesSaveLocation"), Localization.GetString("ImagesSaveLocationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/6Images/6._Images_Save_Location16.png", "16");
        }

        public void CreateRebarImages(UIApplication uiApp)
        {
            // The lambda is handed to Start rather than called here, so the SmartAssemblies
            // settings path is set only when Start invokes it. The result is not used afterwards.
            var result = new cGenerateProjectRebarImages().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void RebarImageConfiguration(UIApplication uiApp)
        {
            // Unlike the other tools, this one is started through StartExecute with no
            // settings-path callback.
            new cRebarImageConfiguration().StartExecute(uiApp);
        }

        public void RebarImagesForSelected(UIApplication uiApp)
        {
            var result = new cGenerateSelectedRebarImage().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void RebarImagesByHost(UIApplication uiApp)
        {
            var result = new cGenerateHostRebarImages().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void QRBarcodeGenerator(UIApplication uiApp)
        {
            // This tool gets the SortMark settings path instead of the SmartAssemblies one used by
            // the rebar image tools.
            var result = new cQrBarcodeGenerator().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath());
        }

        public void ImagesSaveLocation(UIApplication uiApp)
        {
            // No settings-path callback is passed here, so the injector is not involved in
            // configuring the save location.
            var result = new ConfigureImagesPaths().Start(uiApp);
        }
    }
}
