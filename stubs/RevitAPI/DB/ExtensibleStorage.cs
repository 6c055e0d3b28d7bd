// Revit stand-in (not Autodesk's code): extensible storage - schemas of simple fields, and their entities kept on elements and in the model file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Schemas = new Dictionary<Guid, Schema>();

        internal Schema(Guid guid, string name, Dictionary<string, Type> fields)
        {
            GUID = guid;
            SchemaName = name;
            Fields = fields;
            lock (Schemas) Schemas[guid] = this;
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        internal Dictionary<string, Type> Fields { get; }

        public static Schema Lookup(Guid guid)
        {
            lock (Schemas) return Schemas.TryGetValue(guid, out var s) ? s : null;
        }
    }

    public class SchemaBuilder
    {
        private readonly Guid _guid;
        private readonly Dictionary<string, Type> _fields = new Dictionary<string, Type>();
        private string _name = "";

        public SchemaBuilder(Guid guid) { _guid = guid; }

        public SchemaBuilder SetSchemaName(string schemaName) { _name = schemaName; return this; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) { _fields[fieldName] = fieldType; return new FieldBuilder(); }

        public Schema Finish() => new Schema(_guid, _name, _fields);
    }

    /// <summary>
    /// Has no members here, so a field gets no documentation or spec, which Revit's FieldBuilder
    /// can set.
    /// </summary>
    public class FieldBuilder
    {
    }

    public class Entity
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Entity other) { Schema = other.Schema; foreach (var v in other.Values) Values[v.Key] = v.Value; }

        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        /// <summary>
        /// A field that was never set, or one the schema lacks, gives the default here; Revit
        /// throws for a field that is not in the schema.
        /// </summary>
        public FieldType Get<FieldType>(string fieldName) =>
            Values.TryGetValue(fieldName, out var v) ? (FieldType)v : default;

        public void Set<FieldType>(string fieldName, FieldType value)
        {
            if (!Schema.Fields.ContainsKey(fieldName)) throw new Exceptions.ArgumentsInconsistentException($"The schema has no field '{fieldName}'.");
            Values[fieldName] = value;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private readonly Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        /// <summary>A copy of the element's entity of that schema; an invalid entity when it has none.</summary>
        public Entity GetEntity(Schema schema) => _entities.TryGetValue(schema.GUID, out var e) ? new Entity(e) : new Entity();

        public void SetEntity(Entity entity)
        {
            Document?.CheckModifiable();
            _entities[entity.Schema.GUID] = new Entity(entity);
            Touch();
        }

        /// <summary>Reads the &lt;Entity schema name&gt; children with their &lt;Field name type value/&gt;s (the schema made on first sight).</summary>
        internal void ReadEntities(XElement x)
        {
            foreach (var e in x.Elements("Entity"))
            {
                var fields = e.Elements("Field").ToDictionary(f => (string)f.Attribute("name"), f => Type.GetType((string)f.Attribute("type")));
                var guid = Guid.Parse((string)e.Attribute("schema"));
                var entity = new Entity(Schema.Lookup(guid) ?? new Schema(guid, (string)e.Attribute("name"), fields));
                foreach (var f in e.Elements("Field"))
                    entity.Values[(string)f.Attribute("name")] = Convert.ChangeType((string)f.Attribute("value"), fields[(string)f.Attribute("name")], CultureInfo.InvariantCulture);
                _entities[guid] = entity;
            }
        }

        internal void WriteEntities(XElement x)
        {
            foreach (var e in _entities.Values)
                x.Add(new XElement("Entity", new XAttribute("schema", e.Schema.GUID), new XAttribute("name", e.Schema.SchemaName),
                    e.Values.Select(v => new XElement("Field", new XAttribute("name", v.Key), new XAttribute("type", e.Schema.Fields[v.Key].FullName),
                        new XAttribute("value", Convert.ToString(v.Value, CultureInfo.InvariantCulture))))));
        }
    }
}
