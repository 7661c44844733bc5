/*
 * Sets up the vertical side-faces tab for detail priority 2 of the Smart Details form. The
 * constructor gives it a tag, a numbered display name and the same localized vertical side-faces
 * image as the first such tab.
 */
using Ac.Mui;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineVerticalSideFacesTab2 : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Declares the GDI DeleteObject function, which frees a GDI object handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        public LineVerticalSideFacesTab2()
        {
            TAG = "LineVerticalSideFacesTab2";
            // If the label text is "Detail Priority", this gives "Detail Priority 2".
            DisplayName = Localization.GetString("labelDetailPriority", "Detail Priority") + " 2";
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("LineBasedVerticalSideFaces_Tab1_2D_X.png");
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {

        }
    }
}
