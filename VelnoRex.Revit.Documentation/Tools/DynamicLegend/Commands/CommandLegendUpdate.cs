using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.DynamicLegend.Settings;

namespace VelnoRex.Revit.DynamicLegend.Commands;

/// <summary>
/// Rebuilds every legend of the document that the tool made, from its recorded types (types since deleted drop out).
/// </summary>
public class CommandLegendUpdate : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        foreach (var record in DynamicLegendSettings.Load().Legends)
        {
            if (doc.GetElement(record.ViewUniqueId) is View legend)
            {
                LegendBuilder.Build(doc, record.TypeUniqueIds.Select(doc.GetElement).OfType<ElementType>().ToList(), legend);
            }
        }

        return Result.Succeeded;
    }
}
