/*
 * Returns a list of elements from a Revit document by passing the type fixed at construction to a
 * collector helper on each Provide call.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using VelnoRex.Common.ValueProviders.Interfaces;
using VelnoRex.ElementUtils;

namespace VelnoRex.BimCore.Services.ElementProviders {
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>> {
        private Type _type;
        public ElementsProviderOfType(Type type) {
            _type = type;
        }

        public List<Element> Provide(Document doc) {
            // The document is queried again on every call, so each call gives a new list.
            return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
