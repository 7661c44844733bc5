/*
 * Configures the detail-priority-2 variant of the top-bottom-faces tab by setting its tag, caption
 * and image path on MouseMoveChangeImageTabBase. Its image refresh is a no-op.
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
    public class LineTopBottomBasedTab2 : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Imports the GDI call that frees a GDI handle such as a bitmap or pen. It returns false
        /// when the handle cannot be freed, so the caller that owns the handle should release it
        /// exactly once.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineTopBottomBasedTab2()
        {
            TAG = "LineTopBottomBasedTab2";
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 2"; 
            TabInnerImage = $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
           
        }

        #endregion
    }
}
