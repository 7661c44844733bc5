/*
 * Configures the detail-priority-4 variant of the top-bottom-faces tab by setting its tag, caption
 * and image path on MouseMoveChangeImageTabBase. RefreshTabImages does nothing.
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
    public class LineTopBottomBasedTab4 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineTopBottomBasedTab4()
        {
            // TAG matches the class name. That is what tells this tab apart from
            // LineSideFacesTab4, which builds the same caption.
            TAG = "LineTopBottomBasedTab4"; 
            // The caption is the lookup result plus " 4", e.g. "Detail Priority 4" when the lookup
            // returns its second argument.
            DisplayName = Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 4";
            TabInnerImage = $"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\{ @"Forms\SmartDetails\Resources\Images\Tabs"}\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
           
        }

        #endregion
    }
}
