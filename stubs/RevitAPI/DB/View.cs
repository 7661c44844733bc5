// Stand-in for Revit's View (RevitAPI stub): a view element; the document's active view is one.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        /// <summary>A plan view looks down, so its direction is +Z unless the model says otherwise.</summary>
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
    }
}
