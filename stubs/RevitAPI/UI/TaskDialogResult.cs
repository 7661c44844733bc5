// Stand-in for Revit's TaskDialogResult (RevitAPI stub): the button a dialog was closed with.
namespace Autodesk.Revit.UI
{
    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}
