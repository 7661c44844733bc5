/*
 * Configures the detail-priority-3 variant of the point-based tab by setting its tag, caption and
 * image path on MouseMoveChangeImageTabBase. RefreshTabImages takes no action.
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
    public class PointBasedTab3 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointBasedTab3()
        {
            TAG = "PointBasedTab3"; 
            // The caption is built once, at construction, so it does not follow a later change of
            // UI language.
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 3";

            TabInnerImage = $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("PointTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        /// <summary>
        /// The settings argument is never read.
        /// </summary>
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        { }
        #endregion
    }
}
