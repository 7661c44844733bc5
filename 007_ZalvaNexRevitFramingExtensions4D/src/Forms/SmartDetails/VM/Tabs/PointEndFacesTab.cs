/*
 * Defines four tab view models for the end-face variant of the smart-details form, each deriving
 * from MouseMoveChangeImageTabBase and configuring itself only in its constructor. Each
 * constructor runs the base constructor, then sets TAG to its own class name and TabInnerImage to
 * a WPF pack URI for an embedded image whose file name comes from LocalizedFileNameProvider. Tabs
 * 2 to 4 also set a numbered DisplayName, and all four use the same image file name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// Реализующий MouseMoveChangeIcon.
    /// Вкладка Торцевой вырез.
    /// </summary>
    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Sets no DisplayName, so the first tab keeps whatever label the base class assigns.
        /// </summary>
        public PointEndFacesTab() : base()
        {
            TAG = "PointEndFacesTab";

            // Only the file name part of the URI goes through localization; the assembly name and
            // folder are fixed, so every localized image must sit in the same Tabs resource
            // folder.
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }
    }

    /// <summary>
    /// Реализующий MouseMoveChangeIcon.
    /// Вкладка Точечный вырез (торец).
    /// </summary>
    public class PointEndFacesTab2 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointEndFacesTab2() : base()
        {
            TAG = "PointEndFacesTab2";
            // The number is appended after the lookup, so the label is the localized
            // "labelDetailPriority" text followed by " 2"; the digit itself is never localized.
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 2";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }
    }

    /// <summary>
    /// Реализующий MouseMoveChangeIcon.
    /// Вкладка Точечный вырез (торец).
    /// </summary>
    public class PointEndFacesTab3 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointEndFacesTab3() : base()
        {
            // TAG is assigned after base() has run, so this value replaces any TAG the base
            // constructor set.
            TAG = "PointEndFacesTab3";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 3";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }
    }
    /// <summary>
    /// Реализующий MouseMoveChangeIcon.
    /// Вкладка Точечный вырез (торец).
    /// </summary>
    public class PointEndFacesTab4 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointEndFacesTab4() : base()
        {
            TAG = "PointEndFacesTab4";
            // Only TAG and the digit in DisplayName distinguish tab 4 from tabs 2 and 3.
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 4";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }
    }
}
