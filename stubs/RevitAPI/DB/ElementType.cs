// Stand-in for Revit's ElementType (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = string.Empty;

        /// <summary>The type's preview picture at that size; the stand-in's types have none.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => null;
    }
}
