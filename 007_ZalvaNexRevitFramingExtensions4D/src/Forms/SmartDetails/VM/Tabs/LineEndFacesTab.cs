/*
 * Sets up the first end-faces tab of the Smart Details form. The constructor gives it a tag and a
 * localized image, and leaves its DisplayName as the base class sets it.
 */
using Ac.Mui;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System;
using System.Runtime.InteropServices;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineEndFacesTab : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineEndFacesTab()
        {
            TAG = "LineEndFacesTab";
            // Builds a pack URI to an image inside the add-in assembly. Only the file name goes
            // through localization.
            TabInnerImage = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("LineBasedEndFacesTree_Tab1_2D_X.png");
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {

        }
    }
}
