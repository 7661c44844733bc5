using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Common.UI
{
    /// <summary>
    /// Keeps a window's position and size in an XML file of the application data folder: read when
    /// the window is bound, written when it closes.
    /// </summary>
    public static class ConfigurabelWindowSettingsAutomatic
    {
        public static void BindWindowSettingsToFile(Window window, string xmlFileName)
        {
            var file = ApplicationData.GetFileName(xmlFileName, false);
            try
            {
                if (File.Exists(file))
                {
                    var root = XElement.Load(file);
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = (double)root.Element("Left");
                    window.Top = (double)root.Element("Top");
                    window.Width = (double)root.Element("Width");
                    window.Height = (double)root.Element("Height");
                }
            }
            catch (Exception)
            {
                // A damaged file leaves the window as its caller set it.
            }

            window.Closing += (s, e) =>
            {
                var bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : window.RestoreBounds;
                new XElement("WindowSettings",
                    new XElement("Left", bounds.Left),
                    new XElement("Top", bounds.Top),
                    new XElement("Width", bounds.Width),
                    new XElement("Height", bounds.Height)).Save(file);
            };
        }
    }
}
