// Stand-in for Revit's Result (RevitAPI stub): how an external command ended.
namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled
    }
}
