// Stand-in for Revit's BuiltInParameter (RevitAPI stub): the built-in parameters the suite reads.
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        WALL_USER_HEIGHT_PARAM,
        FAMILY_WIDTH_PARAM,
        FAMILY_HEIGHT_PARAM,
        INSTANCE_SILL_HEIGHT_PARAM,
        INSTANCE_LENGTH_PARAM,
        DPART_LAYER_INDEX,
        CLEAR_COVER_EXTERIOR,
        CLEAR_COVER_INTERIOR,
        CLEAR_COVER_OTHER
    }
}
