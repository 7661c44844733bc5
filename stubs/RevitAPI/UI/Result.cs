// Stand-in for Revit's Result (RevitAPI stub): what a command's Execute returns.
namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}
