// Stand-in for Revit's UIDocument (RevitAPI stub): the open document as the user works in it.
using System.Linq;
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

        public View ActiveView
        {
            get => Document.ActiveView ?? Document.Elements.OfType<View>().FirstOrDefault();
            set => Document.ActiveViewId = value.Id;
        }

        public UIApplication Application { get; internal set; }

        public Selection.Selection Selection { get; } = new Selection.Selection();
    }
}
