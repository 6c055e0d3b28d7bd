/*
 * Builds a movable Revit menu of assembly, shop-drawing configuration, template and transfer
 * commands, in which each entry wraps one method of this class that creates a command object and
 * starts it against the UIApplication supplied when the entry is invoked. Fifteen of the eighteen
 * entry methods hand their command a callback that sets the smart assemblies tool settings path on
 * the injector received in the constructor. Two run through StartExecute with no callback, and the
 * manage-assemblies entry opens an async pane through MyOpenAsyncView instead. A static flag,
 * cleared by the constructor and set by Dispose, lets other code ask whether a menu of this kind
 * is live.
 */
using Ac.Mui;
using VelnoRex.Revit.Documentation.Commands;
using VelnoRex.Revit.Documentation.Core;
using VelnoRex.Revit.FramingDimensioning.Common.Executors;
using VelnoRex.Revit.FramingDimensioning.Plugin.Starts;
using VelnoRex.Revit.Documentation.Commands.AddModifyElements;
using VelnoRex.Revit.SmartAssemblies.Commands;
using VelnoRex.Wpf.Controls;
using VelnoRex.Wpf.Controls.CustomControls.ToolTips;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace VelnoRex.Revit.Documentation.UI.ViewModels
{
    /// <summary>
    /// Menu view model for the assembly and shop-drawing commands. Each task action runs one
    /// command against the current UIApplication.
    /// </summary>
    internal class AssemblyViewsViewModel : IMovableMenuViewMainVM, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every callback built by the command
        /// methods reaches this same injector. No null check is made, so a null injector would only
        /// fail when a command actually invokes its callback.
        /// </summary>
        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
        /// <summary>
        /// Static, so one flag is shared by every instance of this view model. It starts true,
        /// meaning no menu is open. A constructor clears it unless ignoreDispose is passed, and
        /// Dispose sets it again.
        /// </summary>
        private static bool _disposed = true;


        /// <summary>
        /// Assigned from outside by whoever hosts the menu, and read only by ManageAssemblies to
        /// start the async pane.
        /// </summary>
        public OpenAsyncCollapsableSubView MyOpenAsyncView { get; set; }
        /// <summary>
        /// Filled by the constructor from the localized string, and the public setter lets the host
        /// replace it afterwards.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Lets callers check, without holding an instance, whether a menu of this kind is
        /// currently live.
        /// </summary>
        public static bool Disposed
        {
            // Reads the static field directly, so the answer reflects whichever constructor or
            // Dispose call ran last across all instances.
            get { return _disposed; }
        }

        /// <summary>
        /// Only resets the shared flag and releases nothing else, so calling it more than once
        /// simply assigns true again.
        /// </summary>
        public void Dispose()
        {
            // Trace: constructing A sets the flag false, then constructing B leaves it false, and
            // disposing A sets it true even though B is still live, because there is one flag and
            // no count of open instances.
            _disposed = true;
        } // Dispose



        /// <summary>
        /// The injector is kept so that each command can have its settings paths pointed at the
        /// right tool when it starts.
        /// </summary>
        public AssemblyViewsViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool ignoreDispose = false)
        {
            // Stored before anything else runs, so the injector is in place before any task action
            // can be built or invoked.
            this._framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

            // Line breaks are stripped from the localized title so it fits on one line in the menu
            // header.
            Title = Localization.GetString("cAssemblyViewsMainView").Replace("\r\n", "");
            // Because the flag is static, constructing a second instance overwrites the state left
            // by the first.
            _disposed = ignoreDispose;

            // The object is not kept, so only the work done by its constructor takes effect here.
            new Preload();
        }


        /// <summary>
        /// Actions are yielded in menu order. The third argument groups them: "0" for assembly
        /// commands and "1" for template and transfer commands. The last argument is the icon size
        /// and must match the size suffix in the icon file name.
        /// </summary>
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            // Because this is an iterator, nothing is built until the menu enumerates it, and each
            // enumeration creates new TaskAction objects and repeats every localization lookup.
            // The lambda defers the command call until the entry is clicked and receives the
            // UIApplication at that moment. The tooltip reuses the label key as its heading and
            // takes its body from the key with the Tooltip suffix.
            yield return new TaskAction((UIApplication uiApp) => CreateAssemblies(uiApp), Localization.GetString("CreateAssemblies"), "0"
                    , new CustomTooltip(Localization.GetString("CreateAssemblies"), Localization.GetString("CreateAssembliesTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/1._Create_Assemblies32.png", "32");

            // Each icon URI must match the resource file name character for character, or the icon
            // will not resolve.
            yield return new TaskAction((UIApplication uiApp) => AssembliesConfiguration(uiApp), Localization.GetString("AssembliesConfiguration"), "0"
                    , new CustomTooltip(Localization.GetString("AssembliesConfiguration"), Localization.GetString("AssembliesConfigurationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/2._Assemblies_Configuration32.png", "32");

            // This entry and the next share the same icon file and differ only in their label,
            // tooltip and target method.
            yield return new TaskAction((UIApplication uiApp) => UpdateAssemblies(uiApp), Localization.GetString("UpdateAssemblies"), "0"
                    , new CustomTooltip(Localization.GetString("UpdateAssemblies"), Localization.GetString("UpdateAssembliesTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/3.Update_Assemblies16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => UpdateAssembliesPartially(uiApp), Localization.GetString("UpdateAssembliesPartially"), "0"
                    , new CustomTooltip(Localization.GetString("UpdateAssembliesPartially"), Localization.GetString("UpdateAssembliesPartiallyTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/3.Update_Assemblies16.png", "16");

            // The label key UpdateBySDC leads to the method of the same name, which starts
            // cUpdateByDefaultConfiguration.
            yield return new TaskAction((UIApplication uiApp) => UpdateBySDC(uiApp), Localization.GetString("UpdateBySDC"), "0"
                    , new CustomTooltip(Localization.GetString("UpdateBySDC"), Localization.GetString("UpdateBySDCTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/4._Update_by_Configuration16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => RecalculateAssemblies(uiApp), Localization.GetString("RecalculateAssemblies"), "0"
                    , new CustomTooltip(Localization.GetString("RecalculateAssemblies"), Localization.GetString("RecalculateAssembliesTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/5._Recalcualte_Assemblies16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => AutoCreateAssemblies(uiApp), Localization.GetString("AutoCreateAssemblies"), "0"
                    , new CustomTooltip(Localization.GetString("AutoCreateAssemblies"), Localization.GetString("AutoCreateAssembliesTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/6._Auto_Create_Assemblies16.png", "16");

            // Unlike its neighbours, this entry opens a dockable pane rather than running a
            // one-shot command.
            yield return new TaskAction((UIApplication uiApp) => ManageAssemblies(uiApp), Localization.GetString("ManageAssemblies"), "0"
                    , new CustomTooltip(Localization.GetString("ManageAssemblies"), Localization.GetString("ManageAssembliesTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/7._Manage_Assemblies32.png", "32");

            yield return new TaskAction((UIApplication uiApp) => ModifySDCByInstance(uiApp), Localization.GetString("ModifySDCByInstance"), "0"
                    , new CustomTooltip(Localization.GetString("ModifySDCByInstance"), Localization.GetString("ModifySDCByInstanceTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/8._Modify_Configuration_By_Instance16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => SaveSDCFromAssembly(uiApp), Localization.GetString("SaveSDCFromAssembly"), "0"
                    , new CustomTooltip(Localization.GetString("SaveSDCFromAssembly"), Localization.GetString("SaveSDCFromAssemblyTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/9._Save_Configuration_From_Assembly16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => EditConfiguration(uiApp), Localization.GetString("EditConfiguration"), "0"
                    , new CustomTooltip(Localization.GetString("EditConfiguration"), Localization.GetString("EditConfigurationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/10._Edit_Configuration16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => ChangeConfiguration(uiApp), Localization.GetString("ChangeConfiguration"), "0"
                    , new CustomTooltip(Localization.GetString("ChangeConfiguration"), Localization.GetString("ChangeConfigurationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/11._Change_Configuration16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => Disassemble(uiApp), Localization.GetString("Disassemble"), "0"
                    , new CustomTooltip(Localization.GetString("Disassemble"), Localization.GetString("DisassembleTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/12._Disasseble16.png", "16");

            // Last entry in group "0", and the next entry starts group "1".
            yield return new TaskAction((UIApplication uiApp) => OpenSheetForSelectedAssembly(uiApp), Localization.GetString("OpenSheetForSelectedAssembly"), "0"
                    , new CustomTooltip(Localization.GetString("OpenSheetForSelectedAssembly"), Localization.GetString("OpenSheetForSelectedAssemblyTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/13._Open_Sheet_For_Selected_Assembly16.png", "16");


            // From here on the method names, label keys and tooltip keys all share the same
            // c-prefixed names.
            yield return new TaskAction((UIApplication uiApp) => cTemplateProjectLocation(uiApp), Localization.GetString("cTemplateProjectLocation"), "1"
                    , new CustomTooltip(Localization.GetString("cTemplateProjectLocation"), Localization.GetString("cTemplateProjectLocationTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/14._Template_Project_Location16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => cTransferStandards(uiApp), Localization.GetString("cTransferStandards"), "1"
                    , new CustomTooltip(Localization.GetString("cTransferStandards"), Localization.GetString("cTransferStandardsTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/15._Transfer_Project_Standards_From_Template_Project16.png", "16");

            yield return new TaskAction((UIApplication uiApp) => cTransferAnnotations(uiApp), Localization.GetString("cTransferAnnotations"), "1"
                    , new CustomTooltip(Localization.GetString("cTransferAnnotations"), Localization.GetString("cTransferAnnotationsTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/16._Transfer_Annotations16.png", "16");

            // Adding a menu entry needs both a new yield here and a matching method below, and the
            // order of the yields is the order shown in the menu.
            yield return new TaskAction((UIApplication uiApp) => cDynamicAssembliesUpdate(uiApp), Localization.GetString("cDynamicAssembliesUpdate"), "1"
                    , new CustomTooltip(Localization.GetString("cDynamicAssembliesUpdate"), Localization.GetString("cDynamicAssembliesUpdateTooltip"))
                    , "pack://application:,,,/VelnoRex.Revit.Documentation;component/Resources/Icons/2AssemblyViews/17._Dynamic_Assemblies_Update16.png", "16");
        }

        /// <summary>
        /// Each Start call below receives a callback that sets the smart assemblies tool settings
        /// path. The injector is therefore used only through these callbacks.
        /// </summary>
        public void CreateAssemblies(UIApplication uiApp)
        {
            // A new command object is created on each click, so no command state carries over from
            // one run to the next.
            var result = new cCreateAssembly().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void AssembliesConfiguration(UIApplication uiApp)
        {
            // This command and Disassemble use StartExecute with no callback, so no settings path
            // is injected for them.
            new Documentation.Commands.cAssembliesConfiguration().StartExecute(uiApp);
        }

        public void UpdateAssemblies(UIApplication uiApp)
        {
            // Same pattern as CreateAssemblies: a fresh cUpdateAssembly is created, and it is
            // handed the callback that sets the smart assemblies path.
            var result = new cUpdateAssembly().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void UpdateAssembliesPartially(UIApplication uiApp)
        {
            var result = new cUpdateAssembliesPartially().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void UpdateBySDC(UIApplication uiApp)
        {
            // The SDC entries map to commands named for configurations, as this one does to
            // cUpdateByDefaultConfiguration.
            var result = new cUpdateByDefaultConfiguration().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void RecalculateAssemblies(UIApplication uiApp)
        {
            var result = new cUpdateRecalculate().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void AutoCreateAssemblies(UIApplication uiApp)
        {
            // Auto-creation gets the same settings path callback as manual creation, so both read
            // the same tool settings.
            var result = new cAutoCreateAssembly().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        /// <summary>
        /// Opens the manage-assemblies pane only when ManageAssembliesAsyncVM reports it is
        /// disposed. This keeps a second pane from being opened while one is live.
        /// </summary>
        public void ManageAssemblies(UIApplication uiApp)
        {
            // The flag read here belongs to ManageAssembliesAsyncVM, not to this class, so it
            // reflects the pane rather than this menu. When it is false the click does nothing and
            // no message is shown.
            if (ManageAssembliesAsyncVM.Disposed)
            {
                // Depends on MyOpenAsyncView having been assigned before this action runs. The
                // constructor does not set it.
                var dockPaneResult = MyOpenAsyncView.Start(uiApp, new ManageAssembliesAsyncVM(uiApp));
            }
        }

        public void ModifySDCByInstance(UIApplication uiApp)
        {
            // Started with the smart assemblies callback, like the other configuration commands in
            // group "0".
            var result = new cModifyByInstance().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void SaveSDCFromAssembly(UIApplication uiApp)
        {
            var result = new cSaveConfigurationFromAssembly().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void EditConfiguration(UIApplication uiApp)
        {
            // EditConfiguration runs cOpenAssInstanceConfig, so a search by the menu label will
            // not find the command class.
            var result = new cOpenAssInstanceConfig().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void ChangeConfiguration(UIApplication uiApp)
        {
            // ChangeConfiguration runs cChangeWDCTo, which again carries a different name from its
            // menu label.
            var result = new cChangeWDCTo().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void Disassemble(UIApplication uiApp)
        {
            // Only the UIApplication is passed, so this command runs with whatever settings path
            // is already in place.
            new Commands.cDisassemble().StartExecute(uiApp);
        }

        public void OpenSheetForSelectedAssembly(UIApplication uiApp)
        {
            // Gets the same smart assemblies callback even though it opens a sheet rather than
            // changing assemblies.
            var result = new cOpenAssemblySheetView().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        /// <summary>
        /// The methods from here to the end of the class use the settings path callback just like
        /// the assembly commands above.
        /// </summary>
        public void cTemplateProjectLocation(UIApplication uiApp)
        {
            // Template location is stored through the smart assemblies tool settings path, since
            // this command is given that callback.
            var result = new cRevitTemplateFilePathConfiguration().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void cTransferStandards(UIApplication uiApp)
        {
            // Standards transfer shares that settings path, so it reads the same template location
            // set by the previous entry's command.
            var result = new cTransferProjectStandarts().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void cTransferAnnotations(UIApplication uiApp)
        {
            // Annotation transfer follows the same pattern, with a new command object and the
            // smart assemblies callback.
            var result = new cLoadAnnotationSymbols().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

        public void cDynamicAssembliesUpdate(UIApplication uiApp)
        {
            // cDynamicAssembliesUpdate runs cShowToolConfig, so this menu entry opens that command
            // rather than one named for dynamic updates.
            var result = new cShowToolConfig().Start(uiApp, () => _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath());
        }

    }
}
