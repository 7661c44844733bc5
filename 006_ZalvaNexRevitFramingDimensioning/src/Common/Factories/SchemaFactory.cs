/*
 * Builds Revit extensible-storage schemas under one fixed name, each holding a single map field
 * with Guid keys, whose value type comes from the caller or defaults to string.
 */
using System;

using Autodesk.Revit.DB.ExtensibleStorage;

namespace ZalvaNex.Revit.FramingDimensioning.Common.Factories
{
    public class SchemaFactory : IFactory<Schema, Guid>
    {
        private string _name;

        public SchemaFactory(string name)
        {
            _name = name;
        }

        public Schema Create(Guid id)
        {
            return Create<string>(id);
        }

        public Schema Create<T>(Guid id) 
        {
            var schemaBuilder = new SchemaBuilder(id);

            // Public access lets any add-in read and write data stored with this schema.
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);

            schemaBuilder.SetSchemaName(_name);
            // The map field is literally named "name".
            schemaBuilder.AddMapField("name", typeof(Guid), typeof(T));

            return schemaBuilder.Finish();
        }
    }
}
