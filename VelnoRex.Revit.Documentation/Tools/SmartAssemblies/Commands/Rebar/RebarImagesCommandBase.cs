/*
 * Turns rebar centerlines into PNG images and stamps each file name on its rebar. Run takes the
 * folder from the saved settings or puts it beside the saved model, then takes the rebars a
 * subclass supplies. For each rebar it builds a file name, calls Draw and sets the configured
 * parameter, and a closing dialog lists the written paths. Draw flattens the curves onto their
 * plane and scales them into a square bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands.Rebar;

using Autodesk.Revit.DB.Structure;

/// <summary>
/// What the rebar image commands share: each rebar's centerline drawn to scale into a PNG named after its mark (its
/// id when it has none) in the images folder, and the file name written to the rebar's image parameter.
/// </summary>
public abstract class RebarImagesCommandBase : ExternalCommandBase
{
    protected abstract IEnumerable<Rebar> GetRebars(UIApplication uiApp, Document doc);

    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var settings = RebarImageSettings.Load();
        var folder = settings.ImagesFolder;
        if (string.IsNullOrEmpty(folder))
        {
            // With no folder set and an unsaved model there is nowhere to write, so the command
            // fails.
            if (string.IsNullOrEmpty(doc.PathName))
            {
                TaskDialog.Show(GetType().Name, Localization.GetString("messageNoImagesFolder", "Choose the images folder first."));
                return Result.Failed;
            }

            folder = Path.Combine(Path.GetDirectoryName(doc.PathName), "Images");
        }

        Directory.CreateDirectory(folder);
        var written = new List<string>();
        foreach (var rebar in GetRebars(uiApp, doc).ToList())
        {
            // A rebar with no planar centerline curves is skipped and gets neither an image nor a
            // parameter value.
            var curves = rebar.GetCenterlineCurves(false, false, false, MultiplanarOption.IncludeOnlyPlanarCurves, 0);
            if (curves.Count == 0)
            {
                continue;
            }

            var mark = rebar.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString();
            var name = string.IsNullOrEmpty(mark) ? rebar.Id.ToString() : mark;
            // Characters that are invalid in file names become underscores, so mark A/1 gives
            // A_1.png.
            var fileName = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)) + ".png";
            var path = Path.Combine(folder, fileName);
            Draw(curves, settings.ImageSize, settings.LineWidth, path);
            rebar.LookupParameter(settings.ImageParameter)?.Set(fileName);
            written.Add(path);
        }

        TaskDialog.Show(GetType().Name, string.Join(Environment.NewLine, written));
        return Result.Succeeded;
    }

    /// <summary>
    /// Draws the curves in their own plane, up as near the model's up as the plane allows (a straight bar lies along
    /// the image), scaled alike in both directions to fill the image less a margin.
    /// </summary>
    private static void Draw(IList<Curve> curves, int size, float lineWidth, string path)
    {
        var polylines = curves.Select(c => c.Tessellate()).ToList();
        var points = polylines.SelectMany(p => p).ToList();
        var origin = points[0];
        var along = (points.FirstOrDefault(p => !p.IsAlmostEqualTo(origin)) ?? origin + XYZ.BasisX) - origin;
        // The normal comes from the first point off the line along that direction; a straight bar
        // has none, so y stays zero and the bar lies along x.
        var normal = points.Select(p => along.CrossProduct(p - origin)).FirstOrDefault(n => n.GetLength() > 1e-9)?.Normalize();
        XYZ xAxis = along.Normalize(), yAxis = XYZ.Zero;
        if (normal != null)
        {
            // Removing the normal's share of model Z gives the plane's up. For a horizontal plane
            // that is near zero, so the projection of model Y is used instead, and x is y cross
            // normal.
            var up = XYZ.BasisZ - normal * normal.Z;
            yAxis = (up.GetLength() > 1e-6 ? up : XYZ.BasisY - normal * normal.Y).Normalize();
            xAxis = yAxis.CrossProduct(normal);
        }

        var flat = polylines.Select(l => l.Select(p => new PointF((float)(p - origin).DotProduct(xAxis), (float)(p - origin).DotProduct(yAxis))).ToArray()).ToList();

        var all = flat.SelectMany(p => p).ToList();
        float minX = all.Min(p => p.X), maxX = all.Max(p => p.X), minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
        var margin = lineWidth + size / 10f;
        // One scale for both axes keeps proportions: with size 256 and width 3 the margin is 28.6,
        // leaving 198.8 pixels for the longer extent, and the floor avoids dividing by zero.
        var scale = (size - 2 * margin) / Math.Max(Math.Max(maxX - minX, maxY - minY), 1e-6f);
        var offsetX = (size - (maxX - minX) * scale) / 2;
        var offsetY = (size - (maxY - minY) * scale) / 2;

        using (var bitmap = new Bitmap(size, size))
        using (var graphics = Graphics.FromImage(bitmap))
        using (var pen = new Pen(Color.Black, lineWidth) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round })
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(Color.White);
            foreach (var line in flat)
            {
                // The offsets center the drawing, and y is flipped because bitmap rows grow
                // downward.
                graphics.DrawLines(pen, line.Select(p => new PointF(offsetX + (p.X - minX) * scale, size - offsetY - (p.Y - minY) * scale)).ToArray());
            }

            bitmap.Save(path, ImageFormat.Png);
        }
    }
}
