// Revit stand-in (not Autodesk's code): element ids, categories and the built-in enumerations the project names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(int id) { Value = id; }
        public ElementId(long id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }
        public long Value { get; }
        public int IntegerValue => (int)Value;
        public static ElementId InvalidElementId => new ElementId(-1);
        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public override string ToString() => Value.ToString();
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Floors = -2000032,
        OST_Furniture = -2000080,
        OST_Columns = -2000100,
        OST_GenericModel = -2000151,
        OST_GenericAnnotation = -2000150,
        OST_Rooms = -2000160,
        OST_Grids = -2000220,
        OST_Levels = -2000240,
        OST_Dimensions = -2000260,
        OST_Assemblies = -2000267,
        OST_Views = -2000279,
        OST_TextNotes = -2000300,
        OST_DoorTags = -2000460,
        OST_MultiCategoryTags = -2000503,
        OST_Viewports = -2000510,
        OST_WindowTags = -2000600,
        OST_Lines = -2000051,
        OST_StructuralFraming = -2001320,
        OST_StructuralColumns = -2001330,
        OST_RvtLinks = -2001352,
        OST_Sheets = -2003100,
        OST_Rebar = -2009000,
        OST_RebarTags = -2009010,
        OST_Legend = -2000630,
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        ALL_MODEL_TYPE_NAME = -1002002,
        ALL_MODEL_FAMILY_NAME = -1002003,
        ELEM_TYPE_PARAM = -1002052,
        VIEW_NAME = -1005110,
        SHEET_NUMBER = -1007400,
        SHEET_NAME = -1007401,
        VIEWPORT_DETAIL_NUMBER = -1005146,
        VIEWER_DETAIL_NUMBER = -1005144,
        VIEW_DESCRIPTION = -1005112,
        DATUM_TEXT = -1006100,
        WALL_ATTR_WIDTH_PARAM = -1001000,
    }

    public class Category
    {
        private static readonly Dictionary<BuiltInCategory, string> Names = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_GenericModel, "Generic Models" },
            { BuiltInCategory.OST_GenericAnnotation, "Generic Annotations" },
            { BuiltInCategory.OST_StructuralFraming, "Structural Framing" },
            { BuiltInCategory.OST_StructuralColumns, "Structural Columns" },
            { BuiltInCategory.OST_RvtLinks, "RVT Links" },
            { BuiltInCategory.OST_Rebar, "Structural Rebar" },
            { BuiltInCategory.OST_RebarTags, "Structural Rebar Tags" },
            { BuiltInCategory.OST_DoorTags, "Door Tags" },
            { BuiltInCategory.OST_WindowTags, "Window Tags" },
            { BuiltInCategory.OST_MultiCategoryTags, "Multi-Category Tags" },
            { BuiltInCategory.OST_TextNotes, "Text Notes" },
            { BuiltInCategory.OST_Legend, "Legend Components" },
        };
        private static readonly Dictionary<BuiltInCategory, Category> All = new Dictionary<BuiltInCategory, Category>();

        private Category(BuiltInCategory bic)
        {
            BuiltInCategory = bic;
            Id = new ElementId(bic);
            // Names come from the table above or from the enum name without its OST_ prefix, so
            // OST_Walls gives Walls; Revit gives localized display names.
            Name = Names.TryGetValue(bic, out var n) ? n : bic.ToString().Substring(4);
        }
        private Category(Category parent, string name)
        {
            Parent = parent;
            BuiltInCategory = BuiltInCategory.INVALID;
            // The id is worked out from the parent's subcategory count and category. A new Revit
            // subcategory instead has the id of an element in the document.
            Id = new ElementId(-3000000 - (parent.SubCategories.Count + 1) * 1000 + (long)parent.BuiltInCategory % 1000);
            Name = name;
        }
        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public Category Parent { get; }
        public List<Category> SubCategories { get; } = new List<Category>();

        /// <summary>The subcategory of that name under the parent, made on first use.</summary>
        internal static Category Sub(Category parent, string name)
        {
            lock (All)
            {
                var c = parent.SubCategories.FirstOrDefault(s => s.Name == name);
                // An existing subcategory of that name is returned here; Revit's NewSubcategory
                // throws when the name is already in use.
                if (c == null) parent.SubCategories.Add(c = new Category(parent, name));
                return c;
            }
        }
        /// <summary>
        /// Only tag categories and text notes count as annotation here, so Grids, Dimensions and
        /// Generic Annotations report Model, unlike Revit.
        /// </summary>
        public CategoryType CategoryType => Name.Contains("Tag") || BuiltInCategory == BuiltInCategory.OST_TextNotes ? CategoryType.Annotation : CategoryType.Model;
        /// <summary>
        /// Always true here; Revit reports false for categories that cannot take bound parameters.
        /// </summary>
        public bool AllowsBoundParameters => true;

        /// <summary>
        /// The document is ignored because categories are held statically and shared by every
        /// document, whereas Revit's categories belong to one document.
        /// </summary>
        public static Category GetCategory(Document document, BuiltInCategory categoryId) => Of(categoryId);
        public static Category GetCategory(Document document, ElementId categoryId) => Of((BuiltInCategory)categoryId.Value);

        /// <summary>The category of a built-in value, or of a name (display name or OST_ name); null when unknown.</summary>
        public static Category Of(BuiltInCategory bic)
        {
            if (!Enum.IsDefined(typeof(BuiltInCategory), bic) || bic == BuiltInCategory.INVALID) return null;
            lock (All)
            {
                if (!All.TryGetValue(bic, out var c)) All[bic] = c = new Category(bic);
                return c;
            }
        }
        public static Category Of(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (BuiltInCategory bic in Enum.GetValues(typeof(BuiltInCategory)))
            {
                var c = Of(bic);
                if (c != null && (c.Name == name || bic.ToString() == name)) return c;
            }
            return null;
        }
        public override string ToString() => Name;
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }

    public class Categories : IEnumerable<Category>
    {
        public Category get_Item(BuiltInCategory bic) => Category.Of(bic);
        public Category get_Item(string name) => Category.Of(name);
        public Category NewSubcategory(Category parentCategory, string name) => Category.Sub(parentCategory, name);
        public IEnumerator<Category> GetEnumerator() =>
            Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Select(Category.Of).Where(c => c != null).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }
}
