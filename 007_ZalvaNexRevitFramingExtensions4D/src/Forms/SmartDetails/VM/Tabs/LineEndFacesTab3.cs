/*
 * Sets up the end-faces tab for detail priority 3 of the Smart Details form. The constructor gives
 * it a tag, a numbered display name and the same localized end-faces image as the other end-faces
 * tabs.
 */
using Ac.Mui;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineEndFacesTab3 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public LineEndFacesTab3()
        {
            TAG = "LineEndFacesTab3";
            // The priority number is added after a space, so a label of "Detail Priority" gives
            // "Detail Priority 3".
            DisplayName = Localization.GetString("labelDetailPriority", "Detail Priority") + " 3";
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("LineBasedEndFacesTree_Tab1_2D_X.png");
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {

        }
    }
}
