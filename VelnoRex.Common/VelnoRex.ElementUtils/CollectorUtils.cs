using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace VelnoRex.ElementUtils
{
    public static class CollectorUtils
    {
        /// <summary>
        /// The document's line styles: the graphics styles of the Lines category's subcategories.
        /// </summary>
        public static List<GraphicsStyle> GetLineStyles(Document doc)
        {
            var lines = new ElementId(BuiltInCategory.OST_Lines);
            return new FilteredElementCollector(doc)
                .OfClass(typeof(GraphicsStyle))
                .Cast<GraphicsStyle>()
                .Where(x => x.GraphicsStyleCategory?.Parent?.Id == lines)
                .ToList();
        }

        /// <summary>
        /// The document's elements of the given class, element types left out.
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
        {
            return new FilteredElementCollector(doc)
                .OfClass(type)
                .WhereElementIsNotElementType()
                .ToElements()
                .ToList();
        }
    }
}
