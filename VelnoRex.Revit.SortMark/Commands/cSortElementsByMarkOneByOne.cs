/*
 * Runs a pick loop that marks elements as the user clicks them. Each picked element that has the
 * mark parameter becomes a row of its category and type name. SMNumberProvider turns that row into
 * the next number of its group, and the prefixed mark is written through the action executor. When
 * picking is cancelled or the helper reports a document change, the settings are saved together
 * with the updated last numbers.
 */
using System;
using System.Data;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using VelnoRex.Common.Commands;
using VelnoRex.Common.Excecutors.Implementations;
using VelnoRex.Common.UI;
using VelnoRex.Revit.SortMark.BuisnessLogic.OneByOneMarking.Services.SMNumbers;
using VelnoRex.Revit.SortMark.Settings;

namespace VelnoRex.Revit.SortMark.Commands;

/// <summary>
/// Marks the elements the user picks, one by one, with the next number of their group (category and type) until the
/// pick is cancelled or the active document changes; the last number of each group is kept in the settings.
/// </summary>
public class cSortElementsByMarkOneByOne : ExternalCommandBase
{
    private ActionExecutor _actionExecutor;
    private ModlessWindowDocumentChangingHelper _documentChangingHelper;

    public Result Start(UIApplication uiApp, Action setSettingsPath, ActionExecutor actionExecutor, ModlessWindowDocumentChangingHelper documentChangingHelper)
    {
        _actionExecutor = actionExecutor;
        _documentChangingHelper = documentChangingHelper;
        return Start(uiApp, setSettingsPath);
    }

    /// <summary>
    /// Each mark is written in its own transaction through the action executor, so no transaction spans the picking.
    /// </summary>
    public override Result StartExecute(UIApplication uiApp)
    {
        var settings = SortMarkSettings.Load();
        // LastNumbers is handed over as the same dictionary object, so the numbers the provider
        // records end up in the settings that Save writes at the end.
        var provider = new SMNumberProvider(settings.StartNumber) { ResultColumn = settings.MarkParameter, LastNumbers = settings.LastNumbers };
        var table = new DataTable();
        table.Columns.Add("Category");
        table.Columns.Add("Type");
        // The result column must exist because Provide writes into it and builds the group key
        // from the other columns. For example, category "Doors" and type "Single" give the key
        // "Doors|Single". That key gets the start number the first time and one more on each later
        // pick.
        table.Columns.Add(provider.ResultColumn);
        var executor = _actionExecutor ?? new ActionExecutor(uiApp);
        var documentChanged = false;
        // The handler only raises the flag, so the loop sees it only after the current pick
        // returns.
        EventHandler stop = (sender, e) => documentChanged = true;
        if (_documentChangingHelper != null)
        {
            _documentChangingHelper.ActiveDocumentChanged += stop;
        }

        try
        {
            var uiDoc = uiApp.ActiveUIDocument;
            while (!documentChanged)
            {
                Element element;
                try
                {
                    element = uiDoc.Document.GetElement(uiDoc.Selection.PickObject(ObjectType.Element));
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    // Cancelling the pick is the normal way out of the loop.
                    break;
                }

                var parameter = element.LookupParameter(settings.MarkParameter);
                if (parameter == null)
                {
                    // Picked elements without the mark parameter take no number and use none up.
                    continue;
                }

                var row = table.NewRow();
                row["Category"] = element.Category?.Name ?? "";
                row["Type"] = element.Document.GetElement(element.GetTypeId())?.Name ?? "";
                var mark = settings.Prefix + provider.Provide(row)[provider.ResultColumn];
                executor.Execute(app =>
                {
                    using (var transaction = new Transaction(element.Document, GetType().Name))
                    {
                        transaction.Start();
                        parameter.Set(mark);
                        transaction.Commit();
                    }
                });
            }
        }
        finally
        {
            // The handler is removed in finally so that it does not outlive the command, even if
            // the loop throws.
            if (_documentChangingHelper != null)
            {
                _documentChangingHelper.ActiveDocumentChanged -= stop;
            }
        }

        settings.Save();
        return Result.Succeeded;
    }
}
