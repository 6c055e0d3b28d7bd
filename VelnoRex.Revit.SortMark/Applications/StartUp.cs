/*
 * Revit external application whose startup resets the culture and checks package access, returning
 * Failed if the check fails. Otherwise it sets the interface language, builds the custom menu,
 * stores two product resource strings in the app-domain config and sets up the grid auto-sort
 * trigger with the add-in id. Shutdown unregisters the grid updater.
 */
using Ac.Mui.Utils;

using VelnoRex.Revit.Extentions.Common.Controls.SortGrids;
using VelnoRex.Revit.SortMark.Menu;
using VelnoRex.Revit.SortMark.Properties;
using VelnoRex.Revit.Documentation;
using VelnoRex.Utilities.AppDomainUtils;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace VelnoRex.Revit.SortMark.Applications;

/// <summary>
///     Запускає програму
///     Маркування виробів
/// </summary>
[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
public class StartUp : IExternalApplication {
    /// <summary>
    /// Запуск програми
    /// </summary>
    public Result OnStartup(UIControlledApplication application) {
        // Перевірка доступу до програмного комплексу
        Culture.ResetCurrentCultureToOriginal();

        // A failed check returns before the language, menu, config values and grid trigger are set
        // up.
        if (!CheckCurrentPackageAndSoftware.Check()) {
            return Result.Failed;
        }

        Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");

        // The flag is already true while CreateMenu.Create builds the menu.
        CreateMenu.InitializedFromRevitStartUp = true;

        // Створення кастомного меню
        CreateMenu.Create(application);

        //-------------------

        ConfigAppDomain.SetValue("ApplicationData_ProductF29"   , Resources.ApplicationData_ProductF29);
        ConfigAppDomain.SetValue("ApplicationData_SubProductF29", Resources.ApplicationData_SubProductF29);

        //-------------------

        AutoSortGrids.EnableDisableAutoSortGridsTrigger(application.ActiveAddInId);

        return Result.Succeeded;
    }

    /// <summary>
    /// Зупинка програми
    /// </summary>
    public Result OnShutdown(UIControlledApplication application) {

        // Uses the same add-in id that startup passed to the auto-sort trigger.
        GridUpdater.UnregisterUpdater(application.ActiveAddInId);

        return Result.Succeeded;
    }
}
