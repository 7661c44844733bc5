// Stand-in for Revit's View (RevitAPI stub): a view element; its direction points towards the viewer.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        /// <summary>A plan view looks down, so its direction is +Z unless the model says otherwise.</summary>
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
    }
}
