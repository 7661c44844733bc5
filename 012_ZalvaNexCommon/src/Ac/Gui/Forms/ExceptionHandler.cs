using System;
using Autodesk.Revit.UI;

namespace Ac.Gui.Forms
{
    /// <summary>
    /// Tells the user about an error that stopped a window or a command.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            TaskDialog.Show("Error", exception.GetType().Name + ": " + exception.Message);
        }
    }
}
