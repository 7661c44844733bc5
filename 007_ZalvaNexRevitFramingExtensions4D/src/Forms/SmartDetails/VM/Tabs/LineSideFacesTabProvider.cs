/*
 * Sets up the first side-faces tab of the Smart Details form. The constructor gives it a tag and a
 * localized side-faces image, and leaves its DisplayName as the base class sets it.
 */
using Ac.Mui;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Runtime.InteropServices;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineSideFacesTabProvider : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineSideFacesTabProvider()
        {
            // The tag is "LineSideFacesTab", not the class name, so anything that matches tabs by
            // tag sees this string.
            TAG = "LineSideFacesTab";

            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("LineBasedSideFacesTree_Tab1_2D_X.png");
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {

        }
    }
}
