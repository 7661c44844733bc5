/*
 * Configures a top-bottom-faces tab by setting its tag and image path on
 * MouseMoveChangeImageTabBase. Unlike the numbered variants, it assigns no DisplayName, so the
 * base value stands.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineTopBottomBasedTab : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineTopBottomBasedTab()
        {
            TAG = "LineTopBottomBasedTab"; 
            // The verbatim folder segment is spliced between backslashes, so the URI ends in
            // component\Forms\SmartDetails\Resources\Images\Tabs\ followed by the localized file
            // name.
            TabInnerImage = $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
           
        }

        #endregion
    }
}
