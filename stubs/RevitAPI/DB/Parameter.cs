// Revit stand-in (not Autodesk's code): element parameters held in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public class Parameter
    {
        private object _value;

        internal Parameter(Element element, string name, StorageType storageType, object value)
        {
            Element = element;
            Definition = new Definition(name);
            StorageType = storageType;
            _value = value;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; internal set; }
        public bool IsShared { get; internal set; }
        public bool HasValue => _value != null;
        /// <summary>
        /// This id comes from the name's hash, which .NET Core randomizes per process, so it
        /// differs between runs. In Revit it is the parameter's own element id.
        /// </summary>
        public ElementId Id => new ElementId(Definition.Name.GetHashCode());

        public string AsString() => StorageType == StorageType.String ? (string)_value : null;
        public double AsDouble() => _value is double d ? d : 0;
        public int AsInteger() => _value is int i ? i : 0;
        public ElementId AsElementId() => _value as ElementId ?? ElementId.InvalidElementId;
        /// <summary>
        /// This stub gives the raw value without unit formatting. Revit formats the value with the
        /// document's units.
        /// </summary>
        public string AsValueString() => StorageType switch
        {
            StorageType.Double => AsDouble().ToString(CultureInfo.InvariantCulture),
            StorageType.Integer => AsInteger().ToString(CultureInfo.InvariantCulture),
            StorageType.ElementId => AsElementId().ToString(),
            _ => AsString(),
        };

        public bool Set(string value) => Store(StorageType.String, value);
        public bool Set(double value) => Store(StorageType.Double, value);
        public bool Set(int value) => StorageType == StorageType.Double ? Store(StorageType.Double, (double)value) : Store(StorageType.Integer, value);
        public bool Set(ElementId value) => Store(StorageType.ElementId, value);

        /// <summary>Like the host, a value of another storage type or a write outside a transaction fails.</summary>
        private bool Store(StorageType type, object value)
        {
            if (IsReadOnly || type != StorageType) return false;
            Element.Document?.CheckModifiable();
            _value = value;
            Element.OnParameterChanged(this);
            return true;
        }

        internal object RawValue { get => _value; set => _value = value; }

        internal static object Parse(StorageType type, string text) => type switch
        {
            StorageType.Double => double.Parse(text, CultureInfo.InvariantCulture),
            StorageType.Integer => int.Parse(text, CultureInfo.InvariantCulture),
            StorageType.ElementId => new ElementId(long.Parse(text, CultureInfo.InvariantCulture)),
            _ => text,
        };

        internal string Format() => _value == null ? null : StorageType == StorageType.String ? (string)_value : AsValueString();
    }

    public class ParameterSet : List<Parameter>
    {
        public int Size => Count;
        public bool IsEmpty => Count == 0;
    }
}
