/*
 * Sets up the side-faces tab for detail priority 2 of the Smart Details form. The constructor
 * gives it a tag, a numbered display name and the same localized side-faces image as the first
 * side-faces tab.
 */
using Ac.Mui;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineSideFacesTab2 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public LineSideFacesTab2()
        {
            TAG = "LineSideFacesTab2";
            // If the label text is "Detail Priority", this gives "Detail Priority 2".
            DisplayName = Localization.GetString("labelDetailPriority", "Detail Priority") + " 2";
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("LineBasedSideFacesTree_Tab1_2D_X.png");
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {

        }
    }
}
