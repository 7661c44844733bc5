/*
 * Builds a tree tab's 2D image URI (TabInnerImage) and 3D image URI (TabOutterImage) from
 * BaseImagePath and BaseImageName. The mouse-enter command reads DisplayImage and
 * DisplayImageSecondary from the hovered UiGroupCaption and appends them as suffixes. The
 * mouse-leave command restores the unsuffixed defaults. GetBaseImagePath redirects the image
 * folder by host type and steel tool, reading GLOBAL_STATE on every call, so the same tab can show
 * different image sets. Subclasses must set both fields before calling SetDefaultImages.
 */
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using ZalvaNex.Revit.WPFStyles.Base;
using System;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderBase
    {
        private ICommand _mouseEnterCommand;
        private ICommand _mouseLeaveCommand;

        /// <summary>
        /// With both fields empty, the images resolve to bare names such as "_2D.png", because an
        /// empty path passes through GetBaseImagePath unchanged.
        /// </summary>
        public String BaseImagePath = "";
        public String BaseImageName = "";

        /// <summary>
        /// Each call overwrites both images, which is how a hover image is cleared.
        /// </summary>
        public void SetDefaultImages()
        {
            SetSecondaryImage("");
            SetPrimaryImage("");
        }

        private void SetSecondaryImage(String parameter)
        {
            // A null, empty or whitespace-only suffix selects the unsuffixed image.
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                // With BaseImageName LConnectionTree_Tab1 and suffix T1, the result ends in
                // LConnectionTree_Tab1_3D_T1.png.
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D_" + parameter + ".png";
            }
            else
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D.png";
            }
        }

        private string GetBaseImagePath()
        {
            string defaultPath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\Images";
            // Paths under NonSheathingParts are matched against their own root, so Replace only
            // rewrites the prefix when that root appears in BaseImagePath exactly as written.
            if (BaseImagePath.Contains("NonSheathingParts"))
            {
                defaultPath = "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\NonSheathingParts\Images";
                // Any host other than a wall uses floor image sets, metal for the steel tool and
                // wood otherwise.
                if (GLOBAL_STATE.FRAME_HOST_TYPE != CORE.GenericJsonRepository.Models.Enums.FrameTypeEnum.Wall)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesFloorMetal");
                    }
                    else
                    {
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesFloorWood");
                    }
                }
                else
                {
                    // A wall with the steel tool uses the M set. A wall without it falls through
                    // and keeps BaseImagePath as given.
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesM");
                    }
                }
            }
            else
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != CORE.GenericJsonRepository.Models.Enums.FrameTypeEnum.Wall)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        // For a floor host with the steel tool, …\Resources\Images\Tabs\T\ becomes
                        // …\Resources\ImagesFloorMetal\Tabs\T\, because the default root is a
                        // prefix of the tab paths.
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\ImagesFloorMetal");
                    }
                    else
                    {
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\ImagesFloorWood");
                    }
                }
                else
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(defaultPath, "pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component" + @"\Forms\PartConfiguration\Resources\ImagesM");
                    }
                }
            }
            return BaseImagePath;
        }

        private void SetPrimaryImage(String parameter)
        {

            // The same suffix rule as the 3D image, applied to the 2D image.
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D_" + parameter + ".png";
            }
            else
            {
                TabInnerImage = GetBaseImagePath() + BaseImageName + "_2D.png";
            }
        }

        #region Commands
        [XmlIgnore]
        public ICommand MouseEnterCommand
        {
            get
            {
                // Created on first read and cached, so bindings keep one instance unless the
                // setter replaces it.
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new RelayCommandWithRS(
                        param =>
                        {
                            MouseEnter(param);
                        }
                    );
                }
                return _mouseEnterCommand;
            }
            set
            {
                _mouseEnterCommand = value;
            }
        }

        [XmlIgnore]
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    _mouseLeaveCommand = new RelayCommandWithRS(
                        param =>
                        {
                            MouseLeave(param);
                        }
                    );
                }
                return _mouseLeaveCommand;
            }
            set
            {
                _mouseLeaveCommand = value;
            }
        }

        private void MouseEnter(object param)
        {
            try
            {
                // A null parameter, or one that is not a UiGroupCaption, leaves the images
                // unchanged.
                if (param != null)
                {
                    UiGroupCaption vContext = param as UiGroupCaption;
                    if (vContext != null)
                    {
                        // An empty key resets that image to its default rather than keeping the
                        // previous hover image. Horizontal sheet dimensions, with key "2" and an
                        // empty secondary key, give a suffixed 2D image (_2D_2.png) and the
                        // default 3D image.
                        if (!string.IsNullOrWhiteSpace(vContext.DisplayImage))
                        {
                            SetPrimaryImage(vContext.DisplayImage);
                        }
                        else
                        {
                            SetPrimaryImage("");
                        }

                        if (!string.IsNullOrWhiteSpace(vContext.DisplayImageSecondary))
                        {
                            SetSecondaryImage(vContext.DisplayImageSecondary);
                        }
                        else
                        {
                            SetSecondaryImage("");
                        }
                    }
                }
            }
            catch
            {
                ////Ignore
            }
        }

        private void MouseLeave(object param)
        {
            // The parameter is ignored, and both images return to their defaults.
            SetDefaultImages();
        }
        #endregion
    }

}
