/*
 * Reads the settings, then stops with a message: Failed when no images folder is set, Cancelled
 * when nothing is selected. Otherwise it creates the folder and encodes each non-empty mark, read
 * from the parameter the settings name, as a QR code at error correction level Q. One generator
 * serves every mark, while each code's data, renderer and bitmap are disposed after saving.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using QRCoder;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Saves a QR code of each selected element's mark as a PNG named after the mark with a "_QR" suffix (so a rebar image
/// named after the same mark stays), in the settings' images folder.
/// </summary>
public class cQrBarcodeGenerator : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = SortMarkSettings.Load();
        if (string.IsNullOrEmpty(settings.ImagesFolder))
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageNoImagesFolder", "Choose the images folder first."));
            return Result.Failed;
        }

        var ids = uiApp.ActiveUIDocument.Selection.GetElementIds();
        if (ids.Count == 0)
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageSelectElements", "Select the elements first."));
            return Result.Cancelled;
        }

        Directory.CreateDirectory(settings.ImagesFolder);
        var marks = new FilteredElementCollector(doc, ids).WhereElementIsNotElementType()
            .Select(e => e.LookupParameter(settings.MarkParameter)?.AsString())
            .Where(m => !string.IsNullOrEmpty(m));
        using (var generator = new QRCodeGenerator())
        {
            foreach (var mark in marks)
            {
                // Each invalid file-name character becomes an underscore, so mark "A/1" gives
                // "A_1_QR.png"; equal marks give the same file, and the later one overwrites it.
                var fileName = string.Concat(mark.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)) + "_QR.png";
                using (var data = generator.CreateQrCode(mark, QRCodeGenerator.ECCLevel.Q))
                using (var code = new QRCode(data))
                using (var image = code.GetGraphic(10))
                {
                    image.Save(Path.Combine(settings.ImagesFolder, fileName), ImageFormat.Png);
                }
            }
        }

        return Result.Succeeded;
    }
}
