using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Common.UI;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.SmartTags;
using VelnoRex.Revit.SmartTags.QuickMenu;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;
using VelnoRex.Revit.SmartTags.Commands;
using VelnoRex.Revit.SmartTags.Commands.LinkedFiles;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.Documentation.UI.ViewModels
{
    internal class NumberingAndTagsViewModel : IMovableMenuViewMainVM, IDisposable
    {
        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
        private ActionExecutor _actionExecutor;
        private ModlessWindowDocumentChangingHelper _myModlesChangingHelper;
        public string Title { get; set; }

        private static bool _disposed = true;
        private IEnumerable<RevitLinkInstance> _linkDocInstances;

        private UIApplication _uiApp;

        public static bool Disposed => _disposed;

        /// <summary>
        /// Disposing sets the shared flag to true even when another instance is still open, and a
        /// second call disposes the changing helper again.
        /// </summary>
        public void Dispose()
        {
            _myModlesChangingHelper.Dispose();

            _disposed = true;
        }
        public NumberingAndTagsViewModel(UIApplication uiApp, FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
        {
            _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;
            // The localized title may contain line breaks, so they are removed to keep the title
            // on a single line.
            Title = Localization.GetString("cNumberingAndTagsMainView").Replace(Environment.NewLine, "");
            // A new instance marks the shared flag as not disposed unless ignoreDispose is true,
            // in which case Disposed keeps reporting true until the next instance is built with
            // false.
            _disposed = ignoreDispose;
            _actionExecutor = new ActionExecutor(uiApp);
            _myModlesChangingHelper = new ModlessWindowDocumentChangingHelper(uiApp);
            _uiApp = uiApp;
        }

        /// <summary>
        /// This is an iterator, so none of the code below runs until the menu enumerates it, and it
        /// runs again on each enumeration. The language check and the linked-model lookup therefore
        /// reflect the state at enumeration time, not at construction.
        /// </summary>
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            var sortGrids = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Sort_Grids.png";
            // The Russian package gets a localized tooltip image. Any other language value,
            // including an empty one, falls back to the default image.
            if (CurrentPackage.InstalledPackage.Language == "ru")
                sortGrids = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Sort_GridsRU.png";
            //1
            yield return new TaskAction(GridNumbering, Localization.GetString("GridNumbering"), "1", new CustomTooltip(Localization.GetString("GridNumbering"),
                                       Localization.GetString("GridNumberingTooltip"), Localization.GetString("GridNumberingTooltipLong"), sortGrids),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/1._Grid_Numbering16.png", "16");

            // The third argument appears to group the entries: "1" for grids, "2" for element
            // numbering and marking, "3" for auto-fill writers, "4" for tags and "5" for linked
            // files. The last argument matches the size suffix in the icon file name ("16" or
            // "32").
            yield return new TaskAction(ElementNumbering, Localization.GetString("ElementNumbering"), "2", new CustomTooltip(Localization.GetString("ElementNumbering"),
                                       Localization.GetString("ElementNumberingTooltip"), Localization.GetString("ElementNumberingTooltipLong"), "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Element_Numbering.png"),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/2._Element_Numbering32.png", "32");

            yield return new TaskAction(BatchNumbering, Localization.GetString("BatchNumbering"), "2", new CustomTooltip(Localization.GetString("BatchNumbering"), Localization.GetString("BatchNumberingTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/3._Batch_Numbering32.png", "32");

            yield return new TaskAction(ElementMarkOneByOne, Localization.GetString("ElementMarkOneByOne"), "2", new CustomTooltip(Localization.GetString("ElementMarkOneByOne"), Localization.GetString("ElementMarkOneByOneTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/4._Element_Mark_One_By_One_16.png", "16");

            yield return new TaskAction(ClearPreviousSortingDataFromElements, Localization.GetString("ClearPreviousSortingDataFromElements"), "2",
                                       new CustomTooltip(Localization.GetString("ClearPreviousSortingDataFromElements"), Localization.GetString("ClearPreviousSortingDataFromElementsTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/5._Clear_Previous_Sorting_Data_From_Elements16.png", "16");

            yield return new TaskAction(AutoFillElevations, Localization.GetString("AutoFillElevations"), "3", new CustomTooltip(Localization.GetString("AutoFillElevations"),
                Localization.GetString("AutoFillElevationsTooltip"), Localization.GetString("AutoFillElevationsTooltipLong"), "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Sort_Mark_Z.png"),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/6._Auto-fill_Elevations16.png", "16");

            yield return new TaskAction(AutoFillCoordinates, Localization.GetString("AutoFillCoordinates"), "3", new CustomTooltip(Localization.GetString("AutoFillCoordinates"),
                Localization.GetString("AutoFillCoordinatesTooltip"), Localization.GetString("AutoFillCoordinatesTooltipLong"), "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Sort_Mark_XY.png"),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/7._Auto-fill_Coordinates16.png", "16");

            // Only these tooltip images have a Russian variant. The other tooltips use the same
            // image for every language.
            var swingDirection = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Swing_Direction.png";
            if (CurrentPackage.InstalledPackage.Language == "ru")
                swingDirection = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Swing_DirectionRU.png";
            yield return new TaskAction(AutoFillDoorSwingDirection, Localization.GetString("AutoFillDoorSwingDirection"), "3", new CustomTooltip(Localization.GetString("AutoFillDoorSwingDirection"),
                Localization.GetString("AutoFillDoorSwingDirectionTooltip"), Localization.GetString("AutoFillDoorSwingDirectionTooltipLong"), swingDirection),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/8._Auto-fill_Door_Swing_Direction16.png", "16");

            var flipMirrorPath = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/FlipMirror_Orientation.png";
            if (CurrentPackage.InstalledPackage.Language == "ru")
                flipMirrorPath = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/FlipMirror_OrientationRU.png";
            yield return new TaskAction(AutoFillFlipMirrorOrientation, Localization.GetString("AutoFillFlipMirrorOrientation"), "3", new CustomTooltip(Localization.GetString("AutoFillFlipMirrorOrientation"),
                Localization.GetString("AutoFillFlipMirrorOrientationTooltip"), Localization.GetString("AutoFillFlipMirrorOrientationTooltipLong"), flipMirrorPath),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/9._Auto-fill_Flip-Mirror_Orientation16.png", "16");

            var orientationPath = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/Orientation.png";
            if (CurrentPackage.InstalledPackage.Language == "ru")
                orientationPath = "/VelnoRex.Revit.Documentation;component/Resources/ToolTipsImages/OrientationRU.png";
            yield return new TaskAction(AutoFillOrientation, Localization.GetString("AutoFillOrientation"), "3", new CustomTooltip(Localization.GetString("AutoFillOrientation"),
                Localization.GetString("AutoFillOrientationTooltip"), Localization.GetString("AutoFillOrientationTooltipLong"), orientationPath),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/10._Auto-fill_Orientation16.png", "16");

            //SmartTags------------------------------------

            yield return new TaskAction(TagElements, Localization.GetString("TagElements"), "4", new CustomTooltip(Localization.GetString("TagElements"), Localization.GetString("TagElementsTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/11._Tag_Elements32.png", "32");

            yield return new TaskAction(TagConfiguration, Localization.GetString("TagConfiguration"), "4", new CustomTooltip(Localization.GetString("TagConfiguration"), Localization.GetString("TagConfigurationTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/12._Tag_Configuration32.png", "32");

            yield return new TaskAction(ChangeUpdateTagsinView, Localization.GetString("ChangeUpdateTagsinView"), "4", new CustomTooltip(Localization.GetString("ChangeUpdateTagsinView"), Localization.GetString("ChangeUpdateTagsinViewTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/13._Change-Upate_In_View16.png", "16");

            yield return new TaskAction(DeleteTagsInView, Localization.GetString("DeleteTagsInView"), "4", new CustomTooltip(Localization.GetString("DeleteTagsInView"), Localization.GetString("DeleteTagsInViewTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/14._Delete_Tags_in_View16.png", "16");

            yield return new TaskAction(TagSelectedElements, Localization.GetString("TagSelectedElements"), "4", new CustomTooltip(Localization.GetString("TagSelectedElements"), Localization.GetString("TagSelectedElementsTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/15._Tag_Selected_Elements32.png", "32");

            // These two entries reuse icons from the predefined-dimensions set rather than the
            // numbering-and-tags set.
            yield return new TaskAction(UpdateSelectedTags, Localization.GetString("UpdateSelectedTags"), "4", new CustomTooltip(Localization.GetString("UpdateSelectedTags"), Localization.GetString("UpdateSelectedTagsTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/3PredefinedDimensions/7._Update_Dimensions16.png", "16");

            yield return new TaskAction(DeleteSelectedTags, Localization.GetString("DeleteSelectedTags"), "4", new CustomTooltip(Localization.GetString("DeleteSelectedTags"), Localization.GetString("DeleteSelectedTagsTooltip")),
                                       "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/3PredefinedDimensions/8._Delete_Dimensions16.png", "16");

            // The linked-files settings entry is yielded only when the active document has at
            // least one valid linked instance, so the menu can differ between documents.
            // ActiveUIDocument must not be null when the actions are enumerated, or this line
            // throws.
            if(LinkedFilesConfig.GetValidLinkedDocumentInstances(_uiApp.ActiveUIDocument.Document).Any())
                yield return new TaskAction(ActiveLinkedFilesSettings, Localization.GetString("ActiveLinkedFilesSettings"), "5", new CustomTooltip(Localization.GetString("ActiveLinkedFilesSettings"), Localization.GetString("ActiveLinkedFilesSettingsTooltip")),
                                            "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/5NumberingAndTags/16._Active_Linked_Files_Settings16.png", "16");
        }

        //Сортировка осей
        public void GridNumbering(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cSortGrids();
            // The settings-path setter is passed as a delegate, not called here. The command
            // decides when to switch to the sort-mark settings. The returned result is not
            // inspected.
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }
        //Сортировка элементов 
        public void ElementNumbering(UIApplication uiApp)
        {
            // The sort-mark settings setter is handed over through the calledFromCLT property
            // instead of as a Start argument. License checking is turned off, as it is for the
            // other commands started from this menu.
            var command = new SortMark.Commands.cSortElements
            {
                calledFromCLT = _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath,
                CheckForLicence = false,
            };

            var res = command.Start(uiApp);
        }
        //Пакетная сортировка элементов 
        public void BatchNumbering(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cElementsBatchNumberingSetup
            {
                CheckForLicence = false,
            };

            var res = command.Start(uiApp,"cElementsBatchNumberingSetup", _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath);
        }

        //Разметка элементов построчно
        public void ElementMarkOneByOne(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cSortElementsByMarkOneByOne
            {
                CheckForLicence = false,
            };

            // This is the only numbering command that receives the action executor and the
            // modeless-window changing helper, so it shares the lifetime of this view model. Those
            // objects must not be disposed while its window can still act.
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, _actionExecutor, _myModlesChangingHelper);
        }
        //Очистка предыдущих данных разметки
        public void ClearPreviousSortingDataFromElements(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cClearPreviousSortDataFromElements();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление отметок высот
        public void AutoFillElevations(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cCalculateElevations();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление отметок координат ХУ
        public void AutoFillCoordinates(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cCalculateCoordinates();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление направления открывания створки двери
        public void AutoFillDoorSwingDirection(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cWriteSwingDirection();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление направления ручки двери
        public void AutoFillFlipMirrorOrientation(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cWriteHandFlipOrientation();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление ротации элементов
        public void AutoFillOrientation(UIApplication uiApp)
        {
            var command = new SortMark.Commands.cWriteOrientation();
            var res = command.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, false);
        }

        //Расставление тегов
        public void TagElements(UIApplication uiApp)
        {
            // The smart-views settings path must be set before PrepareSmartTags and the tag
            // operation, so that they read the right configuration. The same order is kept in
            // every tag action below.
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            SmartTagsAsyncMainViewVM.TagElementsInView(uiApp);
        }
        //Настройка тегов
        public void TagConfiguration(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            var command = new Commands.cTagsConfiguration();
            // The configuration command needs the shared executor before StartExecute is called,
            // so its work can be scheduled through this view model's executor.
            command.SetActionExecutor(_actionExecutor);
            command.StartExecute(uiApp);
        }
        //Обновление тегов
        public void ChangeUpdateTagsinView(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            SmartTagsAsyncMainViewVM.UpdateTagElementsInView(uiApp);
        }
        //Удаление тегов
        public void DeleteTagsInView(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            // The same DeleteTagsInView command serves both the in-view delete and the
            // selected-tags delete. The flag chooses between every tag in the view and only the
            // current selection.
            var command = new DeleteTagsInView(isSelectedElements: false);
            command.Start(uiApp);
        }
        //Расставление тегов на выбранные элементы
        public void TagSelectedElements(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            // This action sets the settings path but does not call PrepareSmartTags first, unlike
            // the other tag actions.
            var command = new SmartTags.Commands.TagSelectedElements();
            command.Start(uiApp);
        }
        //Обновление выделенных тегов
        public void UpdateSelectedTags(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            // Passing true limits the update to the selected tags, in the same way that
            // ChangeUpdateTagsinView updates every tag in the view.
            TagsUpdater.UpdateTags(uiApp, true);
        }
        //Удаление выделенных тегов
        public void DeleteSelectedTags(UIApplication uiApp)
        {
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            SmartTagsInitializer.PrepareSmartTags(uiApp, false);
            var command = new DeleteTagsInView(isSelectedElements: true);
            command.Start(uiApp);
        }
        
        //Настройки работы с привязанными файлами
        public void ActiveLinkedFilesSettings(UIApplication uiApp)
        {
            // The dialog works on the document that is active when the entry is clicked. That can
            // differ from the document checked when the menu was built.
            _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
            new LinkedFilesConfig().ShowDialog(uiApp.ActiveUIDocument.Document);
        }
    }
}
