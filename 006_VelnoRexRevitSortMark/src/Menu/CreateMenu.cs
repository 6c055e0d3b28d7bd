using Ac.Mui;
using Autodesk.Revit.UI;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SortMark.Menu;

/// <summary>
/// SortMark's ribbon panel: one push button per command.
/// </summary>
public static class CreateMenu
{
    private static readonly string[,] Buttons =
    {
        { "cSortGrids", "Grid Numbering" },
        { "cSortElements", "Element Numbering" },
        { "cElementsBatchNumberingSetup", "Batch Numbering" },
        { "cSortElementsByMarkOneByOne", "Element Mark One By One" },
        { "cClearPreviousSortDataFromElements", "Clear Previous Sorting Data" },
        { "cCalculateElevations", "Auto-fill Elevations" },
        { "cCalculateCoordinates", "Auto-fill Coordinates" },
        { "cWriteSwingDirection", "Auto-fill Door Swing Direction" },
        { "cWriteHandFlipOrientation", "Auto-fill Flip-Mirror Orientation" },
        { "cWriteOrientation", "Auto-fill Orientation" },
        { "cQrBarcodeGenerator", "QR Barcode Generator" },
    };

    public static bool InitializedFromRevitStartUp { get; set; }

    public static void Create(UIControlledApplication application)
    {
        var tab = ConfigAppDomain.GetPanelNameBySmartDock();
        try
        {
            application.CreateRibbonTab(tab);
        }
        catch (System.ArgumentException)
        {
            // The tab is there already: another add-in of the suite made it.
        }

        var panel = application.CreateRibbonPanel(tab, Localization.GetString("panelSortMark", "SortMark"));
        var assembly = typeof(CreateMenu).Assembly.Location;
        for (var i = 0; i < Buttons.GetLength(0); i++)
        {
            var text = Localization.GetString(Buttons[i, 0], Buttons[i, 1]);
            panel.AddItem(new PushButtonData(Buttons[i, 0], text, assembly, "VelnoRex.Revit.SortMark.Commands." + Buttons[i, 0]));
        }
    }
}
