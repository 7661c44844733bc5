// Stand-in for Revit's extensible-storage SchemaBuilder (RevitAPI stub): collects a schema's settings and fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class SchemaBuilder
    {
        private readonly Guid _guid;
        private readonly List<FieldBuilder> _fields = new List<FieldBuilder>();
        private string _schemaName;
        private AccessLevel _readAccessLevel = AccessLevel.Public;
        private AccessLevel _writeAccessLevel = AccessLevel.Vendor;

        public SchemaBuilder(Guid guid)
        {
            _guid = guid;
        }

        public SchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel)
        {
            _readAccessLevel = readAccessLevel;
            return this;
        }

        public SchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel)
        {
            _writeAccessLevel = writeAccessLevel;
            return this;
        }

        public SchemaBuilder SetSchemaName(string schemaName)
        {
            _schemaName = schemaName;
            return this;
        }

        /// <summary>
        /// The documentation is dropped here, while Revit keeps it on the schema.
        /// </summary>
        public SchemaBuilder SetDocumentation(string documentation) => this;

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            var fieldBuilder = new FieldBuilder(new Field(fieldName, ContainerType.Simple, null, fieldType));
            _fields.Add(fieldBuilder);
            return fieldBuilder;
        }

        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType)
        {
            var fieldBuilder = new FieldBuilder(new Field(fieldName, ContainerType.Map, keyType, valueType));
            _fields.Add(fieldBuilder);
            return fieldBuilder;
        }

        public Schema Finish() =>
            new Schema(_guid, _schemaName, _readAccessLevel, _writeAccessLevel, _fields.Select(f => f.Field).ToList());
    }
}
