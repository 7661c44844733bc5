// Stand-in for Revit's FamilyInstanceReferenceType (RevitAPI stub): the family's reference planes the suite names.
namespace Autodesk.Revit.DB
{
    public enum FamilyInstanceReferenceType
    {
        Left,
        Right
    }
}
