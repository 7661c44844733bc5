// Stand-in for Revit's extensible-storage Entity (RevitAPI stub): the values of one schema's fields, stored on an element.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity()
        {
        }

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Schema Schema { get; }

        /// <summary>An entity made without a schema, as GetEntity gives for a schema the element does not hold.</summary>
        public bool IsValid() => Schema != null;

        public T Get<T>(string fieldName) => _values.TryGetValue(fieldName, out var value) ? (T)value : default(T);

        public void Set<T>(string fieldName, T value)
        {
            if (Schema?.GetField(fieldName) == null)
            {
                throw new System.ArgumentException("The field is not in the entity's schema: " + fieldName);
            }
            _values[fieldName] = value;
        }
    }
}
