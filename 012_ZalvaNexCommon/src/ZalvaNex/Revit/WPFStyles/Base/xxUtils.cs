using System.IO;
using Microsoft.Win32;

namespace ZalvaNex.Revit.WPFStyles.Base
{
    /// <summary>
    /// Small helpers of the settings dialogs.
    /// </summary>
    public static class xxUtils
    {
        /// <summary>
        /// Lets the user pick a file, starting in the folder of the current one; null when the
        /// dialog is cancelled.
        /// </summary>
        public static string BrowseForFile(string currentPath)
        {
            var dialog = new OpenFileDialog { CheckFileExists = true };
            if (!string.IsNullOrEmpty(currentPath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(currentPath);
                dialog.FileName = Path.GetFileName(currentPath);
            }
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
