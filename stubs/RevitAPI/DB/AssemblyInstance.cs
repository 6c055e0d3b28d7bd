// Revit stand-in (not Autodesk's code): assemblies - an instance grouping member elements, each member recording it in AssemblyInstanceId.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public class AssemblyInstance : Element
    {
        public AssemblyInstance() { Category = Category.Of(BuiltInCategory.OST_Assemblies); }

        public ElementId NamingCategoryId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The assembly type's name, which the instance shows as its name.</summary>
        public string AssemblyTypeName
        {
            get => Name;
            set => Name = value;
        }

        /// <summary>An assembly of elements that are in none yet, named after the naming category ("Walls Assembly 001").</summary>
        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            var members = assemblyMemberIds.Select(document.GetElement).ToList();
            if (members.Count == 0 || members.Any(e => e == null || e is ElementType || e is View || e is AssemblyInstance || e.AssemblyInstanceId != ElementId.InvalidElementId))
                throw new Exceptions.ArgumentsInconsistentException("The elements cannot be assembled.");
            var prefix = Category.GetCategory(document, namingCategoryId)?.Name + " Assembly ";
            var n = 1;
            while (document.Elements.OfType<AssemblyInstance>().Any(a => a.Name == prefix + n.ToString("000"))) n++;
            // Unlike Revit, which also creates an AssemblyType for a new assembly, this stub adds
            // no type element: the type name lives in the instance's Name, and its TypeId stays
            // invalid.
            var assembly = document.AddElement(new AssemblyInstance { NamingCategoryId = namingCategoryId });
            assembly.AssemblyTypeName = prefix + n.ToString("000");
            assembly.SetMemberIds(assemblyMemberIds);
            return assembly;
        }

        public ICollection<ElementId> GetMemberIds() =>
            Document.Elements.Where(e => e.AssemblyInstanceId == Id).Select(e => e.Id).ToList();

        public void SetMemberIds(ICollection<ElementId> memberIds)
        {
            Document.CheckModifiable();
            foreach (var e in Document.Elements.Where(e => e.AssemblyInstanceId == Id)) e.AssemblyInstanceId = ElementId.InvalidElementId;
            foreach (var id in memberIds) Document.GetElement(id).AssemblyInstanceId = Id;
            Touch();
        }

        /// <summary>Frees the members and deletes the instance (with the views associated with it).</summary>
        public ICollection<ElementId> Disassemble()
        {
            var members = GetMemberIds();
            SetMemberIds(new List<ElementId>());
            Document.Delete(Id);
            return members;
        }

        /// <summary>The box around the members.</summary>
        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            var boxes = GetMemberIds().Select(id => Document.GetElement(id).get_BoundingBox(view)).Where(b => b != null).ToList();
            if (boxes.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                Max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z)),
            };
        }

        protected internal override void ReadXml(XElement x) { base.ReadXml(x); NamingCategoryId = ModelXml.Id(x, "namingCategory"); }
        protected internal override void WriteXml(XElement x) { base.WriteXml(x); ModelXml.SetId(x, "namingCategory", NamingCategoryId); }
    }
}
