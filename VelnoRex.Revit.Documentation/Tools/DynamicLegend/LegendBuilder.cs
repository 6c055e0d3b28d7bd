using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using VelnoRex.Revit.DynamicLegend.Settings;

namespace VelnoRex.Revit.DynamicLegend;

/// <summary>
/// A legend is a drafting view holding a text row per element type: the type name and the type's values of the
/// settings' parameters. The settings record each legend with its types, so that it can be rebuilt.
/// </summary>
public static class LegendBuilder
{
    /// <summary>
    /// The legend the settings record for the view, if the tool made it.
    /// </summary>
    public static LegendRecord Find(View view) =>
        view == null ? null : DynamicLegendSettings.Load().Legends.FirstOrDefault(l => l.ViewUniqueId == view.UniqueId);

    /// <summary>
    /// Creates a legend of the types, or rebuilds the given legend with them; runs in the caller's transaction.
    /// </summary>
    public static View Build(Document doc, IList<ElementType> types, View legend = null)
    {
        var settings = DynamicLegendSettings.Load();
        if (legend == null)
        {
            var viewType = new FilteredElementCollector(doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                .First(t => t.ViewFamily == ViewFamily.Drafting);
            legend = ViewDrafting.Create(doc, viewType.Id);
            legend.Name = NextName(doc);
        }
        else
        {
            doc.Delete(new FilteredElementCollector(doc, legend.Id).OfClass(typeof(TextNote)).ToElementIds());
        }

        var textType = new FilteredElementCollector(doc).OfClass(typeof(TextNoteType)).FirstElementId();
        // Rows 8 mm apart on paper, in model feet at the view's scale.
        var step = 8 / 304.8 * legend.Scale;
        for (var i = 0; i < types.Count; i++)
        {
            var values = settings.Parameters.Select(p => $"{p}: {types[i].LookupParameter(p)?.AsValueString()}");
            TextNote.Create(doc, legend.Id, new XYZ(0, -i * step, 0), string.Join("; ", new[] { types[i].Name }.Concat(values)), textType);
        }

        settings.Legends.RemoveAll(l => l.ViewUniqueId == legend.UniqueId);
        settings.Legends.Add(new LegendRecord { ViewUniqueId = legend.UniqueId, TypeUniqueIds = types.Select(t => t.UniqueId).ToList() });
        settings.Save();
        return legend;
    }

    private static string NextName(Document doc)
    {
        var names = new HashSet<string>(new FilteredElementCollector(doc).OfClass(typeof(View)).Select(v => v.Name));
        var n = 1;
        while (names.Contains($"{Localization.GetString("legendViewName")} {n}"))
        {
            n++;
        }

        return $"{Localization.GetString("legendViewName")} {n}";
    }
}
