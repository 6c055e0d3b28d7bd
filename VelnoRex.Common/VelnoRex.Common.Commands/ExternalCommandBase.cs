using System;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Licensing;

namespace VelnoRex.Common.Commands
{
    /// <summary>
    /// Base of the tools' commands. A ribbon button runs Execute, which checks the licence; the menus run Start with
    /// their own settings-path action and licence switch, or StartExecute for the work alone.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public abstract class ExternalCommandBase : IExternalCommand
    {
        public bool CheckForLicence { get; set; }

        /// <summary>
        /// Points the settings at the tool's folder before the command runs.
        /// </summary>
        public Action calledFromCLT { get; set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            CheckForLicence = true;
            return Start(commandData.Application);
        }

        public Result Start(UIApplication uiApp)
        {
            calledFromCLT?.Invoke();
            if (CheckForLicence && !LicenceService.IsLicensed(GetType().Name))
            {
                TaskDialog.Show(GetType().Name, Localization.GetString("messageNoLicence", "No valid licence: the command does not run."));
                return Result.Failed;
            }

            return StartExecute(uiApp);
        }

        public Result Start(UIApplication uiApp, Action setSettingsPath)
        {
            calledFromCLT = setSettingsPath;
            return Start(uiApp);
        }

        public Result Start(UIApplication uiApp, Action setSettingsPath, bool checkForLicence)
        {
            CheckForLicence = checkForLicence;
            return Start(uiApp, setSettingsPath);
        }

        /// <summary>
        /// Does the command's work in one transaction, kept when the work succeeds.
        /// </summary>
        public virtual Result StartExecute(UIApplication uiApp)
        {
            var doc = uiApp.ActiveUIDocument.Document;
            using (var transaction = new Transaction(doc, GetType().Name))
            {
                transaction.Start();
                var result = Run(uiApp, doc);
                if (result == Result.Succeeded)
                {
                    transaction.Commit();
                }
                else
                {
                    transaction.RollBack();
                }

                return result;
            }
        }

        protected virtual Result Run(UIApplication uiApp, Document doc)
        {
            return Result.Succeeded;
        }
    }
}
