// Stand-in for Revit's UIDocument (RevitAPI stub): an open document with its selection and active view.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        public View ActiveView => Document.ActiveView;

        public UIApplication Application { get; internal set; }

        public Selection.Selection Selection { get; } = new Selection.Selection();
    }
}
