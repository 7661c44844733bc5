using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>
    /// The document's dimension types, looked up by the element id a rule stores as text.
    /// </summary>
    public class DimensionTypesRepository
    {
        private readonly Document _doc;

        public DimensionTypesRepository(Document doc)
        {
            _doc = doc;
        }

        /// <summary>The dimension type with that id, or null when the id names none.</summary>
        public DimensionType GetDimensionType(string id)
        {
            return int.TryParse(id, out int value) ? _doc.GetElement(new ElementId(value)) as DimensionType : null;
        }
    }
}
