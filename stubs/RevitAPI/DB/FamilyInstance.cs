// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
    }
}
