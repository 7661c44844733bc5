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

        public Parameter get_Parameter(BuiltInParameter parameterId) => Parameters.FirstOrDefault(p => p.BuiltInParameter == parameterId);

        /// <summary>The element's built-in category; null for one that has none.</summary>
        public Category Category { get; internal set; }

        public Location Location { get; set; }

        /// <summary>Revit's Geometry[Options]: the element's geometry; a family instance has a solid (see FamilyInstance), the others none.</summary>
        public GeometryElement get_Geometry(Options options) => Geometry();

        internal virtual GeometryElement Geometry() => null;

        /// <summary>The group the element is a member of, or the invalid id.</summary>
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        private System.Collections.Generic.Dictionary<System.Guid, ExtensibleStorage.Entity> _entities =
            new System.Collections.Generic.Dictionary<System.Guid, ExtensibleStorage.Entity>();

        /// <summary>The entity of the schema stored on the element; an invalid entity when there is none.</summary>
        public ExtensibleStorage.Entity GetEntity(ExtensibleStorage.Schema schema) =>
            _entities.TryGetValue(schema.GUID, out var entity) ? entity : new ExtensibleStorage.Entity();

        /// <summary>The GUIDs of the schemas whose entities the element holds.</summary>
        public IList<System.Guid> GetEntitySchemaGuids() => _entities.Keys.ToList();

        /// <summary>Stores the entity under its schema. The table is replaced, not changed, so a rollback's copy keeps the old one.</summary>
        public void SetEntity(ExtensibleStorage.Entity entity)
        {
            if (Document != null && !Document.IsModifiable)
            {
                throw new System.InvalidOperationException("The document can be changed only inside a transaction.");
            }
            _entities = new System.Collections.Generic.Dictionary<System.Guid, ExtensibleStorage.Entity>(_entities) { [entity.Schema.GUID] = entity };
        }

        /// <summary>The ids of the elements whose solids cut this one (SolidSolidCutUtils); replaced, not changed, on each cut.</summary>
        internal List<ElementId> CuttingSolidIds { get; set; } = new List<ElementId>();

        /// <summary>A copy of this record, kept by a transaction to restore on rollback.</summary>
        protected internal virtual Element Copy()
        {
            var copy = (Element)MemberwiseClone();
            copy.Parameters = Parameters.Select(p => p.Copy()).ToList();
            return copy;
        }
    }
}
