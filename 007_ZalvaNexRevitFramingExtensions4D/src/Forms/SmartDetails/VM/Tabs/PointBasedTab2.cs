/*
 * Configures the detail-priority-2 variant of the point-based tab by setting its tag, caption and
 * image path on MouseMoveChangeImageTabBase. Its image refresh is empty.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointBasedTab2 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointBasedTab2()
        {
            TAG = "PointBasedTab2";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 2"; 
            // Uses the point top-bottom-faces image, which every point-based tab here shares.
            // LocalizedFileNameProvider picks the file name before it is joined into the pack URI.
            TabInnerImage= $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("PointTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        { }
        #endregion
    }
}
