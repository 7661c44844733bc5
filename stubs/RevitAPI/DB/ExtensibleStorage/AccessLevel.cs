// Stand-in for Revit's extensible-storage AccessLevel (RevitAPI stub).
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel
    {
        Public,
        Vendor,
        Application
    }
}
