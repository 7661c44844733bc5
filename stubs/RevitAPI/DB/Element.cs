// Stand-in for Revit's Element (RevitAPI stub): a plain record in the document's element table.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        public Document Document { get; internal set; }

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;

        public string UniqueId => Id.IntegerValue.ToString("x8");

        public virtual string Name { get; set; } = string.Empty;

        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public ElementId GetTypeId() => TypeId;

        /// <summary>The element's named parameters.</summary>
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Name == name);

        public Location Location { get; set; }

        /// <summary>The group the element is a member of, or the invalid id.</summary>
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        /// <summary>A copy of this record, kept by a transaction to restore on rollback.</summary>
        protected internal virtual Element Copy()
        {
            var copy = (Element)MemberwiseClone();
            copy.Parameters = Parameters.Select(p => p.Copy()).ToList();
            return copy;
        }
    }
}
