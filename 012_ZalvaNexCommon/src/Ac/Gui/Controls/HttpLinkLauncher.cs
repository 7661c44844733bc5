using System.Diagnostics;

namespace Ac.Gui.Controls
{
    /// <summary>
    /// Opens a web link in the user's browser.
    /// </summary>
    public static class HttpLinkLauncher
    {
        public static Process OpenLink(string link)
        {
            return Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
        }
    }
}
