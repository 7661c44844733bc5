// Stand-in for Revit's extensible-storage FieldBuilder (RevitAPI stub): the field a SchemaBuilder is adding.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class FieldBuilder
    {
        internal FieldBuilder(Field field)
        {
            Field = field;
        }

        internal Field Field { get; }
    }
}
