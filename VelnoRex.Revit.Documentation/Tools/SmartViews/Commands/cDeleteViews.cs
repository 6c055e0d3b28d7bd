/*
 * Deletes every view that carries the single-element SmartViews record, all in one call; views
 * recorded only as multi-element are left alone.
 */
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;

namespace VelnoRex.Revit.SmartViews.Commands;

/// <summary>
/// Deletes the tool's single-element views; multi-element views stay.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class cDeleteViews : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        // False selects the single-element schema's views, and Delete is given their ids as a
        // list.
        doc.Delete(SmartViewElements.Views(doc, false).Select(v => v.Id).ToList());
        return Result.Succeeded;
    }
}
