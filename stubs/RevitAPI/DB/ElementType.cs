// Stand-in for Revit's ElementType (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = string.Empty;
    }
}
