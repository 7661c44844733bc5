// Stand-in for Revit's TransactionMode (RevitAPI stub).
namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual,
        ReadOnly
    }
}
