// Stand-in for Revit's Element (RevitAPI stub): a plain record in the document's element table.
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

        public Location Location { get; set; }

        /// <summary>The group the element is a member of, or the invalid id.</summary>
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        /// <summary>A copy of this record, kept by a transaction to restore on rollback.</summary>
        protected internal virtual Element Copy() => (Element)MemberwiseClone();
    }
}
