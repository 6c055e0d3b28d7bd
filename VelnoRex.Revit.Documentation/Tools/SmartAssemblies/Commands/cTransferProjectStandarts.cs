/*
 * Copies the standards this document lacks out of the template project file. Run opens the
 * template and keys the candidate elements of both documents by class name and element name. It
 * copies, in a single call, the template's elements whose key this document lacks, reports the
 * count, and closes the template unsaved even when copying fails. StandardsFilter narrows the
 * collectors cheaply, and IsStandard picks the kinds actually copied.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies.Commands;

/// <summary>
/// Opens the template project and copies in its view templates, line styles and types that this document lacks
/// (matched by class and name); loadable families are not among them.
/// </summary>
public class cTransferProjectStandarts : ExternalCommandBase
{
    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var path = SmartAssembliesSettings.Load().TemplateFilePath;
        if (!File.Exists(path))
        {
            TaskDialog.Show(GetType().Name, Localization.GetString("messageNoTemplateProject"));
            return Result.Cancelled;
        }

        var template = uiApp.Application.OpenDocumentFile(path);
        try
        {
            // Keys are strings that include the class, so a view template named A and a type of
            // another class named A do not match.
            var present = new FilteredElementCollector(doc).WherePasses(StandardsFilter()).Where(IsStandard).Select(Key).ToList();
            var missing = new FilteredElementCollector(template).WherePasses(StandardsFilter()).Where(e => IsStandard(e) && !present.Contains(Key(e))).Select(e => e.Id).ToList();
            if (missing.Count > 0)
            {
                ElementTransformUtils.CopyElements(template, missing, doc, Transform.Identity, new CopyPasteOptions());
            }

            TaskDialog.Show(GetType().Name, string.Format(Localization.GetString("messageStandardsCopied"), missing.Count));
        }
        finally
        {
            // Closing without saving leaves the template file unchanged.
            template.Close(false);
        }

        return Result.Succeeded;
    }

    private static ElementFilter StandardsFilter()
    {
        return new LogicalOrFilter(new List<ElementFilter>
        {
            new ElementClassFilter(typeof(View)), new ElementIsElementTypeFilter(), new ElementClassFilter(typeof(GraphicsStyle)),
        });
    }

    private static bool IsStandard(Element e)
    {
        // Line styles are the graphics styles whose category's parent is the Lines category.
        return e is View { IsTemplate: true } || e is ElementType && !(e is FamilySymbol)
               || e is GraphicsStyle style && style.GraphicsStyleCategory?.Parent?.Id == new ElementId(BuiltInCategory.OST_Lines);
    }

    private static string Key(Element e)
    {
        return e.GetType().Name + ":" + e.Name;
    }
}
