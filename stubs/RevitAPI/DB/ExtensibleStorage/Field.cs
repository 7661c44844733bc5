// Stand-in for Revit's extensible-storage Field (RevitAPI stub): a named field of a schema with its value types.
using System;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Field
    {
        internal Field(string fieldName, ContainerType containerType, Type keyType, Type valueType)
        {
            FieldName = fieldName;
            ContainerType = containerType;
            KeyType = keyType;
            ValueType = valueType;
        }

        public string FieldName { get; }

        public ContainerType ContainerType { get; }

        /// <summary>The key type of a map field; null for the others.</summary>
        public Type KeyType { get; }

        public Type ValueType { get; }
    }
}
