using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace ZalvaNex.ElementUtils.PersistanceUtils
{
    /// <summary>
    /// An object of type T kept on an element as XML text in one field of an extensible-storage
    /// schema. The schema is made on first use and found by its GUID afterwards.
    /// </summary>
    public class GeneralElementSchema<T> where T : class
    {
        private readonly Guid _guid;
        private readonly string _schemaName;
        private readonly string _documentation;
        private readonly string _fieldName;

        public GeneralElementSchema(Guid guid, string schemaName, string documentation, string fieldName)
        {
            _guid = guid;
            _schemaName = schemaName;
            _documentation = documentation;
            _fieldName = fieldName;
        }

        public Schema GetSchema()
        {
            var schema = Schema.Lookup(_guid);
            if (schema != null)
            {
                return schema;
            }

            var builder = new SchemaBuilder(_guid)
                .SetSchemaName(_schemaName)
                .SetDocumentation(_documentation)
                .SetReadAccessLevel(AccessLevel.Public)
                .SetWriteAccessLevel(AccessLevel.Public);
            builder.AddSimpleField(_fieldName, typeof(string));
            return builder.Finish();
        }

        /// <summary>
        /// The object stored on the element, or null when the element holds none.
        /// </summary>
        public T GetInfo(Element element)
        {
            var entity = element.GetEntity(GetSchema());
            var xml = entity.IsValid() ? entity.Get<string>(_fieldName) : null;
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Stores the object on the element in place of what it held; needs an open transaction.
        /// </summary>
        public void SetInfo(Element element, T info)
        {
            var entity = new Entity(GetSchema());
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, info);
                entity.Set(_fieldName, writer.ToString());
            }
            element.SetEntity(entity);
        }
    }
}
