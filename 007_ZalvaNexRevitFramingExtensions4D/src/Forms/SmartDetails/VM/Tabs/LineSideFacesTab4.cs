/*
 * Configures a detail-priority-4 tab by setting the tag, caption and image path that
 * MouseMoveChangeImageTabBase holds. Its image refresh does nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB.Structure;
using System.Windows.Interop;
using Autodesk.Revit.UI;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineSideFacesTab4 : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public LineSideFacesTab4()
        {
            TAG = "LineSideFacesTab4"; 
            // The suffix " 4" is appended to whatever the localization lookup returns.
            DisplayName =Ac.Mui.Localization.GetString("labelDetailPriority", "Detail Priority") + " 4";
            // Uses the side-faces image rather than the top-bottom image used by
            // LineTopBottomBasedTab4. LocalizedFileNameProvider adjusts the file name before it is
            // placed in a pack URI that points into this assembly's resources.
            TabInnerImage =$"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedSideFacesTree_Tab1_2D_X.png")}";
        }

        #region Tab's Image Update Methods 
        /// <summary>
        /// Empty body, and settings is never read.
        /// </summary>
        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
           
        }

        #endregion
    }
}
