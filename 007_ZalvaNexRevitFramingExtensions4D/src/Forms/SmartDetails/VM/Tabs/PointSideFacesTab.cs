/*
 * Defines the side-face counterparts of the end-face tabs: four view models on
 * MouseMoveChangeImageTabBase that configure themselves only in their constructors. Each sets TAG
 * to its class name and TabInnerImage to a pack URI for PointSideFacesTree_Tab1_2D_X.png as
 * resolved by LocalizedFileNameProvider, so all four share one image. Tabs 2 to 4 add a numbered,
 * localized "Detail Priority" DisplayName, while the first tab keeps the base label.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointSideFacesTab() : base()
        {
            // TAG is assigned after base() has run, so this value replaces any TAG the base
            // constructor set.
            TAG = "PointSideFacesTab";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }

        
    }

    public class PointSideFacesTab2 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointSideFacesTab2() : base()
        {
            TAG = "PointSideFacesTab2";
            // Uses the same localization key and number suffix as the matching end-face tab, so
            // both tab families show identical priority labels.
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 2";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");

        }


    }
    public class PointSideFacesTab3 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointSideFacesTab3() : base()
        {
            TAG = "PointSideFacesTab3";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 3";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }


    }
    public class PointSideFacesTab4 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public PointSideFacesTab4() : base()
        {
            TAG = "PointSideFacesTab4";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 4";

            // Shares its image file name with the other three side-face tabs, so only TAG and the
            // digit in DisplayName tell tab 4 apart.
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }


    }
}
