// Revit stand-in (not Autodesk's code): copying elements between documents through their model-file form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// This stub's options class is empty and CopyElements ignores the options it is given, unlike
    /// Revit, where CopyPasteOptions carries a duplicate type names handler that decides what
    /// happens when a copied type's name already exists in the destination.
    /// </summary>
    public class CopyPasteOptions
    {
    }

    public static class ElementTransformUtils
    {
        /// <summary>
        /// Copies the elements into the destination document, moved by the transform. A type or view template they use
        /// comes along unless the destination has one of that class and name; other references are kept only to copied elements.
        /// </summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument,
            Transform transform, CopyPasteOptions options)
        {
            destinationDocument.CheckModifiable();
            var map = new Dictionary<ElementId, ElementId>();
            return elementsToCopy.Select(id => Copy(sourceDocument.GetElement(id), destinationDocument, transform ?? Transform.Identity, map)).ToList();
        }

        private static ElementId Copy(Element source, Document destination, Transform transform, Dictionary<ElementId, ElementId> map)
        {
            if (map.TryGetValue(source.Id, out var done)) return done;
            var x = new XElement("Element");
            source.WriteXml(x);
            var copy = destination.AddElement((Element)Activator.CreateInstance(source.GetType(), true));
            map[source.Id] = copy.Id;
            copy.ReadXml(x);
            copy.TypeId = Resolve(source.Document, source.TypeId, destination, transform, map);
            copy.OwnerViewId = map.TryGetValue(source.OwnerViewId, out var v) ? v : ElementId.InvalidElementId;
            copy.LevelId = map.TryGetValue(source.LevelId, out var l) ? l : ElementId.InvalidElementId;
            copy.AssemblyInstanceId = map.TryGetValue(source.AssemblyInstanceId, out var a) ? a : ElementId.InvalidElementId;
            if (copy is View view) view.ViewTemplateId = Resolve(source.Document, view.ViewTemplateId, destination, transform, map);
            switch (copy.Location)
            {
                case LocationPoint lp: lp.Point = transform.OfPoint(lp.Point); break;
                case LocationCurve lc: lc.Curve = lc.Curve.CreateTransformed(transform); break;
            }
            return copy.Id;
        }

        private static ElementId Resolve(Document source, ElementId id, Document destination, Transform transform, Dictionary<ElementId, ElementId> map)
        {
            var used = source.GetElement(id);
            if (used == null) return ElementId.InvalidElementId;
            if (map.TryGetValue(id, out var copied)) return copied;
            var same = destination.Elements.FirstOrDefault(e => e.GetType() == used.GetType() && e.Name == used.Name);
            return same?.Id ?? Copy(used, destination, transform, map);
        }
    }
}
