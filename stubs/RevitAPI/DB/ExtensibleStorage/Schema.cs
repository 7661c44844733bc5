// Stand-in for Revit's extensible-storage Schema (RevitAPI stub): a finished schema, its access levels and fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private readonly IList<Field> _fields;

        internal Schema(Guid guid, string schemaName, AccessLevel readAccessLevel, AccessLevel writeAccessLevel, IList<Field> fields)
        {
            GUID = guid;
            SchemaName = schemaName;
            ReadAccessLevel = readAccessLevel;
            WriteAccessLevel = writeAccessLevel;
            _fields = fields;
            Registered[guid] = this;
        }

        private static readonly Dictionary<Guid, Schema> Registered = new Dictionary<Guid, Schema>();

        /// <summary>The schema finished under this GUID in this session, or null.</summary>
        public static Schema Lookup(Guid guid) => Registered.TryGetValue(guid, out var schema) ? schema : null;

        public Guid GUID { get; }

        public string SchemaName { get; }

        public AccessLevel ReadAccessLevel { get; }

        public AccessLevel WriteAccessLevel { get; }

        public IList<Field> ListFields() => _fields.ToList();

        public Field GetField(string fieldName) => _fields.FirstOrDefault(f => f.FieldName == fieldName);
    }
}
