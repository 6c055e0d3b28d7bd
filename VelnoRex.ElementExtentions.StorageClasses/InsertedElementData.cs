/*
 * Keeps a list pairing each related Revit element with an element inserted for it, built pair by
 * pair and pruned by matching the inserted element's UniqueId.
 */
using Autodesk.Revit.DB;

using System.Collections.Generic;

namespace VelnoRex.ElementExtentions.StorageClasses {
    public class InsertedElementData {
        /// <summary>
        /// Public and nullable, so callers can replace or null it; AddItem recreates an empty list
        /// when it finds null.
        /// </summary>
        public List<InsertedElementDataItem>? Items;

        public InsertedElementData() {
            Items = new List<InsertedElementDataItem>();
        }

        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement) {
            InsertedElementDataItem item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            AddItem(item);
            return item;
        }

        public void AddItem(InsertedElementDataItem item) {
            if(Items == null) {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);
        }

        public void Delete(Element Inserted) {
            if(Items != null) {
                foreach (InsertedElementDataItem item in Items) {
                    if(item.InsertedElement.UniqueId == Inserted.UniqueId) {
                        // Only the first match is removed; breaking right after Remove stops the
                        // foreach from advancing over the changed list, which would throw.
                        Items.Remove(item);
                        break;
                    }
                }
            }
        }
    }
}
