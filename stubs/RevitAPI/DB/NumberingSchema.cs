// Stand-in for Revit's NumberingSchema (RevitAPI stub): puts elements into a partition, kept as their
// "Partition" parameter.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class NumberingSchema : Element
    {
        private const string ProhibitedCharacters = "\\:{}[]|;<>?`~";

        private NumberingSchema(Document document, NumberingSchemaType schemaType)
        {
            Document = document;
            Name = schemaType.Name;
        }

        public static NumberingSchema GetNumberingSchema(Document document, NumberingSchemaType schemaType) =>
            new NumberingSchema(document, schemaType);

        public static bool IsValidPartitionName(string name, out string message)
        {
            message = string.IsNullOrWhiteSpace(name) ? "The partition name is empty."
                : name.IndexOfAny(ProhibitedCharacters.ToCharArray()) >= 0 ? "The partition name holds one of " + ProhibitedCharacters
                : string.Empty;
            return message.Length == 0;
        }

        /// <summary>
        /// Unlike Revit, where changing the document outside an open transaction throws, this stub
        /// does not check for a transaction and sets the parameter anyway.
        /// </summary>
        public void AssignElementsToSequence(ISet<ElementId> elementIds, string partitionName)
        {
            if (!IsValidPartitionName(partitionName, out string message))
            {
                throw new ArgumentException(message);
            }
            foreach (ElementId id in elementIds)
            {
                Element element = Document.GetElement(id);
                if (element == null)
                {
                    continue;
                }
                Parameter partition = element.LookupParameter("Partition");
                if (partition == null)
                {
                    partition = new Parameter { Name = "Partition" };
                    element.Parameters.Add(partition);
                }
                partition.Set(partitionName);
            }
        }
    }
}
