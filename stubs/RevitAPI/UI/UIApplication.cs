// Stand-in for Revit's UIApplication (RevitAPI stub): the running session with the document the user works in.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Document activeDocument)
        {
            ActiveUIDocument = new UIDocument(activeDocument);
        }

        public UIDocument ActiveUIDocument { get; }
    }
}
