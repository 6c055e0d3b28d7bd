/*
 * Builds SortMark's ribbon panel at startup. It makes sure the tab named by the dock setting
 * exists, adds a panel, and then adds one push button per row of Buttons. Each button is bound to
 * the command class of that name in this assembly's Commands namespace.
 */
using Ac.Mui;
using Autodesk.Revit.UI;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SortMark.Menu;

/// <summary>
/// SortMark's ribbon panel: one push button per command.
/// </summary>
public static class CreateMenu
{
    /// <summary>
    /// Each row holds a class name and a fallback caption. The class name is also the button's
    /// internal name and its localization key, so renaming a command class means changing its row
    /// too.
    /// </summary>
    private static readonly string[,] Buttons =
    {
        { "cSortGrids", "Sort Grids" },
        { "cSortElements", "Sort Elements" },
        { "cElementsBatchNumberingSetup", "Batch Numbering Setup" },
        { "cSortElementsByMarkOneByOne", "Mark One By One" },
        { "cClearPreviousSortDataFromElements", "Clear Sort Data" },
        { "cCalculateElevations", "Calculate Elevations" },
        { "cCalculateCoordinates", "Calculate Coordinates" },
        { "cWriteSwingDirection", "Write Swing Direction" },
        { "cWriteHandFlipOrientation", "Write Flip-Mirror State" },
        { "cWriteOrientation", "Write Orientation" },
        { "cQrBarcodeGenerator", "QR Barcodes" },
    };

    public static bool InitializedFromRevitStartUp { get; set; }

    public static void Create(UIControlledApplication application)
    {
        var tab = ConfigAppDomain.GetPanelNameBySmartDock();
        try
        {
            application.CreateRibbonTab(tab);
        }
        catch (Autodesk.Revit.Exceptions.ArgumentException)
        {
            // The tab is there already: another add-in of the suite made it.
        }

        var panel = application.CreateRibbonPanel(tab, Localization.GetString("panelSortMark", "SortMark"));
        var assembly = typeof(CreateMenu).Assembly.Location;
        for (var i = 0; i < Buttons.GetLength(0); i++)
        {
            var text = Localization.GetString(Buttons[i, 0], Buttons[i, 1]);
            // Buttons appear in row order.
            panel.AddItem(new PushButtonData(Buttons[i, 0], text, assembly, "VelnoRex.Revit.SortMark.Commands." + Buttons[i, 0]));
        }
    }
}
