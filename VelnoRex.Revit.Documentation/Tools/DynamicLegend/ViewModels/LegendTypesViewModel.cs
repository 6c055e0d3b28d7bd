using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.DynamicLegend.ViewModels;

/// <summary>
/// The legend window's data: the types the model's elements use, ticked as the active legend lists them when the tool
/// made it; Apply builds that legend, or a new one, from the ticked types.
/// </summary>
public class LegendTypesViewModel
{
    private readonly Document _doc;
    private readonly View _legend;

    public LegendTypesViewModel(Document doc, View activeView)
    {
        _doc = doc;
        var record = LegendBuilder.Find(activeView);
        _legend = record == null ? null : activeView;
        var listed = record?.TypeUniqueIds ?? new List<string>();
        Items = new FilteredElementCollector(doc).WhereElementIsNotElementType().WhereElementIsViewIndependent()
            .Where(e => !(e is View))
            .Select(e => doc.GetElement(e.GetTypeId())).OfType<ElementType>().Distinct()
            .Select(t => new LegendTypeItem(t) { IsChecked = listed.Contains(t.UniqueId) })
            .OrderBy(i => i.Name).ToList();
    }

    public List<LegendTypeItem> Items { get; }

    /// <summary>
    /// Builds the legend from the ticked types; runs in the caller's transaction.
    /// </summary>
    public View Apply() => LegendBuilder.Build(_doc, Items.Where(i => i.IsChecked).Select(i => i.Type).ToList(), _legend);
}
