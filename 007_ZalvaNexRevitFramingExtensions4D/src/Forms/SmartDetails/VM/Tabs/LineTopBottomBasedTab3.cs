/*
 * Configures the detail-priority-3 variant of the top-bottom-faces tab on
 * MouseMoveChangeImageTabBase. It uses the same image as the other top-bottom tabs and differs
 * only in tag and caption.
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
    public class LineTopBottomBasedTab3 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineTopBottomBasedTab3()
        {
            TAG = "LineTopBottomBasedTab3";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 3";
            TabInnerImage = $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        /// <summary>
        /// Empty body, so calling it with any settings, null included, changes nothing in this
        /// class.
        /// </summary>
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
           
        }

        #endregion
    }
}
