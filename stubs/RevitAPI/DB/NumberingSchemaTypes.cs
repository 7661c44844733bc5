// Stand-in for Revit's NumberingSchemaTypes (RevitAPI stub): the schema types used by the suite.
namespace Autodesk.Revit.DB
{
    public static class NumberingSchemaTypes
    {
        public static class StructuralNumberingSchemas
        {
            public static NumberingSchemaType Rebar { get; } = new NumberingSchemaType("Rebar");
        }
    }
}
