using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using VelnoRex.Revit.SmartAssemblies.Settings;

namespace VelnoRex.Revit.SmartAssemblies;

/// <summary>
/// An assembly's record (the name of its configuration and the copy of that configuration's views it uses) and the
/// views and sheet made from it. Its views and sheet are those associated with the assembly.
/// </summary>
public static class AssemblyViews
{
    private static readonly Guid SchemaGuid = new Guid("3b0f6d2e-8c4a-4f7e-9a51-2d6c1e7b9f40");
    private const string ConfigurationField = "Configuration";
    private const string ViewsField = "Views";

    /// <summary>
    /// The selected assemblies; all of the document's when none is selected and allWhenNone.
    /// </summary>
    public static List<AssemblyInstance> Selected(UIDocument uiDoc, bool allWhenNone)
    {
        var doc = uiDoc.Document;
        var selected = uiDoc.Selection.GetElementIds().Select(doc.GetElement).OfType<AssemblyInstance>().ToList();
        if (selected.Count > 0 || !allWhenNone)
        {
            return selected;
        }

        return new FilteredElementCollector(doc).OfClass(typeof(AssemblyInstance)).Cast<AssemblyInstance>().ToList();
    }

    /// <summary>
    /// The selected assemblies; when there are none, a message says so.
    /// </summary>
    public static List<AssemblyInstance> SelectedOrTell(UIDocument uiDoc, string title)
    {
        var selected = Selected(uiDoc, false);
        if (selected.Count == 0)
        {
            TaskDialog.Show(title, Localization.GetString("messageSelectAssembly"));
        }

        return selected;
    }

    /// <summary>
    /// The configuration recorded on the assembly: its name and views (no categories). Empty when none is recorded.
    /// </summary>
    public static AssemblyConfiguration ConfigurationOf(AssemblyInstance assembly)
    {
        var entity = assembly.GetEntity(GetSchema());
        if (!entity.IsValid())
        {
            return new AssemblyConfiguration();
        }

        return new AssemblyConfiguration
        {
            Name = entity.Get<string>(ConfigurationField),
            Views = (entity.Get<string>(ViewsField) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => (AssemblyViewKind)Enum.Parse(typeof(AssemblyViewKind), v)).ToList(),
        };
    }

    public static void Record(AssemblyInstance assembly, AssemblyConfiguration configuration)
    {
        var entity = new Entity(GetSchema());
        entity.Set(ConfigurationField, configuration.Name);
        entity.Set(ViewsField, string.Join(",", configuration.Views));
        assembly.SetEntity(entity);
    }

    public static List<View> ViewsOf(AssemblyInstance assembly)
    {
        return new FilteredElementCollector(assembly.Document).OfClass(typeof(View)).Cast<View>()
            .Where(v => v.AssociatedAssemblyInstanceId == assembly.Id && !(v is ViewSheet)).ToList();
    }

    public static ViewSheet SheetOf(AssemblyInstance assembly)
    {
        return new FilteredElementCollector(assembly.Document).OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
            .FirstOrDefault(s => s.AssociatedAssemblyInstanceId == assembly.Id);
    }

    public static void DeleteViews(AssemblyInstance assembly)
    {
        var ids = ViewsOf(assembly).Select(v => v.Id).ToList();
        var sheet = SheetOf(assembly);
        if (sheet != null)
        {
            ids.Add(sheet.Id);
        }

        if (ids.Count > 0)
        {
            assembly.Document.Delete(ids);
        }
    }

    /// <summary>
    /// Makes the assembly's views of its recorded configuration and a sheet holding them: all of them anew, or
    /// (onlyMissing) those it lacks, keeping the rest.
    /// </summary>
    public static void Create(AssemblyInstance assembly, bool onlyMissing = false)
    {
        var doc = assembly.Document;
        if (!onlyMissing)
        {
            DeleteViews(assembly);
        }

        var existing = ViewsOf(assembly).Select(v => v.Name).ToList();
        foreach (var kind in ConfigurationOf(assembly).Views.Where(k => !existing.Contains(ViewName(k))))
        {
            View view = kind switch
            {
                AssemblyViewKind.Orthographic3D => AssemblyViewUtils.Create3DOrthographic(doc, assembly.Id),
                AssemblyViewKind.DetailSectionA => AssemblyViewUtils.CreateDetailSection(doc, assembly.Id, AssemblyDetailViewOrientation.DetailSectionA),
                AssemblyViewKind.DetailSectionB => AssemblyViewUtils.CreateDetailSection(doc, assembly.Id, AssemblyDetailViewOrientation.DetailSectionB),
                _ => AssemblyViewUtils.CreateDetailSection(doc, assembly.Id, AssemblyDetailViewOrientation.HorizontalDetail),
            };
            view.Name = ViewName(kind);
        }

        var sheet = SheetOf(assembly) ?? AssemblyViewUtils.CreateSheet(doc, assembly.Id, ElementId.InvalidElementId);
        var placed = sheet.GetAllPlacedViews();
        foreach (var view in ViewsOf(assembly).Where(v => !placed.Contains(v.Id)))
        {
            Viewport.Create(doc, sheet.Id, view.Id, new XYZ(0.3 + 0.5 * sheet.GetAllViewports().Count, 0.3, 0));
        }
    }

    /// <summary>
    /// Makes an assembly of each group of members and commits them, as Revit requires before a new assembly is worked
    /// on; then, in a second transaction, records the configuration on each and creates its views and sheet.
    /// </summary>
    public static List<AssemblyInstance> Assemble(Document doc, IEnumerable<List<Element>> groups, AssemblyConfiguration configuration)
    {
        var assemblies = new List<AssemblyInstance>();
        using (var transaction = new Transaction(doc, "Create Assemblies"))
        {
            transaction.Start();
            assemblies.AddRange(groups.Select(g => AssemblyInstance.Create(doc, g.Select(e => e.Id).ToList(), g[0].Category.Id)));
            transaction.Commit();
        }

        using (var transaction = new Transaction(doc, "Create Assembly Views"))
        {
            transaction.Start();
            foreach (var assembly in assemblies)
            {
                Record(assembly, configuration);
                Create(assembly);
            }

            transaction.Commit();
        }

        return assemblies;
    }

    public static string ViewName(AssemblyViewKind kind)
    {
        return kind switch
        {
            AssemblyViewKind.Orthographic3D => "3D Orthographic",
            AssemblyViewKind.DetailSectionA => "Detail Section A",
            AssemblyViewKind.DetailSectionB => "Detail Section B",
            _ => "Plan",
        };
    }

    private static Schema GetSchema()
    {
        var schema = Schema.Lookup(SchemaGuid);
        if (schema != null)
        {
            return schema;
        }

        var builder = new SchemaBuilder(SchemaGuid);
        builder.SetSchemaName("SmartAssembly");
        builder.AddSimpleField(ConfigurationField, typeof(string));
        builder.AddSimpleField(ViewsField, typeof(string));
        return builder.Finish();
    }
}
