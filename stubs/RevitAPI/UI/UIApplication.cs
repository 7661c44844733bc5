// Stand-in for Revit's UIApplication (RevitAPI stub): the session with its active document.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        /// <summary>A session whose active document is already open.</summary>
        public UIApplication(Document activeDocument) : this(new Application())
        {
            ActiveUIDocument = new UIDocument(activeDocument) { Application = this };
        }

        public Application Application { get; }

        public UIDocument ActiveUIDocument { get; private set; }

        public UIDocument OpenAndActivateDocument(string fileName)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(fileName)) { Application = this };
            return ActiveUIDocument;
        }
    }
}
