using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using VelnoRex.Revit.Documentation.Commands;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.Documentation
{
    /// <summary>
    /// Starts the Documentation add-in: checks the package, then adds the button that opens its menu.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class DocumentationApp : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            if (!CheckCurrentPackageAndSoftware.Check())
            {
                return Result.Failed;
            }

            var tab = ConfigAppDomain.GetPanelNameBySmartDock();
            try
            {
                application.CreateRibbonTab(tab);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
                // The tab is there already: another add-in of the suite made it.
            }

            var panel = application.CreateRibbonPanel(tab, Localization.GetString("panelDocumentation", "Documentation"));
            panel.AddItem(new PushButtonData(nameof(cShowDocumentationMenu), Localization.GetString("buttonDocumentationMenu", "Documentation Menu"),
                typeof(DocumentationApp).Assembly.Location, typeof(cShowDocumentationMenu).FullName));
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
