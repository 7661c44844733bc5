// Stand-in for Revit's NumberingSchemaType (RevitAPI stub): names a numbering schema.
namespace Autodesk.Revit.DB
{
    public class NumberingSchemaType
    {
        internal NumberingSchemaType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
