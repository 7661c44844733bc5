/*
 * Wraps a Revit host type, such as a wall type, with a small preview picture and a curtain-wall
 * centerline option for a WPF list. The constructor asks Revit for a 256x256 GDI+ preview and
 * turns it into a WPF BitmapSource scaled to 32x32. It then frees the GDI handle and the GDI+
 * bitmap. The preview, the host type and the visibility flag are XmlIgnore, so among the members
 * declared here only CurtainWallCenterlineIsInCoreLayer is serialized.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
    {
        private BitmapSource _previewImage;
        private bool _curtainWallCenterlineIsInCoreLayer;
        private HostObjAttributes _frameHostType;

        /// <summary>
        /// GetHbitmap creates a GDI bitmap handle that the caller owns and the garbage collector
        /// never frees. This import releases that handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        [XmlIgnore]
        public BitmapSource PreviewImage
        {
            get => _previewImage;
            set => _previewImage = value;
        }

        public HostObjAttributesInfoExtended()
        {

        }

        [XmlIgnore]
        public HostObjAttributes FrameHostType
        {
            get => _frameHostType;
            set => _frameHostType = value;
        }

        [XmlIgnore]
        public Visibility IsCurtainWallSettingsVisible
        {
            get
            {
                // Visible only for a WallType whose Kind is Curtain. A null host type, any other
                // host type or a basic or stacked wall gives Collapsed.
                if (FrameHostType != null)
                {
                    if (FrameHostType is WallType wallType)
                    {
                        if (wallType.Kind == WallKind.Curtain)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
                return Visibility.Collapsed;
            }
        }

        public bool CurtainWallCenterlineIsInCoreLayer
        {
            get => _curtainWallCenterlineIsInCoreLayer;
            set => _curtainWallCenterlineIsInCoreLayer = value;
        }

        public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer) : base(frameHostType)
        {
            _curtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
            FrameHostType = frameHostType;
            // frameHostType must not be null, since it is dereferenced here. A null preview image
            // leaves PreviewImage null.
            var img = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
            if (img != null)
            {
                var hBitmap = img.GetHbitmap();
                try
                {
                    // Int32Rect.Empty takes the whole 256x256 source, and FromWidthAndHeight
                    // scales it down to a 32x32 thumbnail. The result is a managed copy, so the
                    // handle can be released right after.
                    _previewImage = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        bitmap: hBitmap,
                        palette: IntPtr.Zero,
                        sourceRect: Int32Rect.Empty,
                        sizeOptions:BitmapSizeOptions.FromWidthAndHeight(32,32)
                    );
                }
                finally
                {
                    // Runs even when the conversion throws, so the GDI handle and the GDI+ bitmap
                    // are freed on every path once the handle exists.
                    DeleteObject(hBitmap);
                    img.Dispose();
                }
            }

        }

    }
}
