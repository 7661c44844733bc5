using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace ZalvaNex.Common.UI
{
    /// <summary>
    /// Makes Revit's main window the owner of a window of the add-in, so it stays in front of it.
    /// </summary>
    public static class RevitOwnerWindowHandler
    {
        public static void SetOwner(Window window)
        {
            new WindowInteropHelper(window).Owner = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
