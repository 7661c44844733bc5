// Stand-in for Revit's TaskDialogCommonButtons (RevitAPI stub): the buttons a dialog offers.
using System;

namespace Autodesk.Revit.UI
{
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8
    }
}
