// Stand-in for Revit's BuiltInCategory (RevitAPI stub): the categories the suite tells apart.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_GenericModel = -2000151,
        OST_StructuralFraming = -2001320,
        OST_StructuralColumns = -2001330,
        OST_Rebar = -2009000
    }
}
