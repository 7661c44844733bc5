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

        public Selection.Selection Selection { get; } = new Selection.Selection();

        /// <summary>The document's active view: its first view element, in id order.</summary>
        public View ActiveView => Document.Elements.OfType<View>().FirstOrDefault();
    }
}
