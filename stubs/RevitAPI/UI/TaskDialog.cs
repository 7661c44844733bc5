// Stand-in for Revit's TaskDialog (RevitAPI stub): prints its text to the console; the answer is the one
// the host was told to give (HostAnswer).
using System;

namespace Autodesk.Revit.UI
{
    public class TaskDialog
    {
        /// <summary>The button the host presses on every dialog; set by the host from its options.</summary>
        public static TaskDialogResult HostAnswer { get; set; } = TaskDialogResult.Ok;

        public static TaskDialogResult Show(string title, string mainInstruction) =>
            Show(title, mainInstruction, TaskDialogCommonButtons.Ok);

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            Console.WriteLine("[TaskDialog] " + title + ": " + mainInstruction);
            return HostAnswer;
        }
    }
}
