// Stand-in for Revit's UIApplication (RevitAPI stub): the running session and its active document.
namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
    }
}
