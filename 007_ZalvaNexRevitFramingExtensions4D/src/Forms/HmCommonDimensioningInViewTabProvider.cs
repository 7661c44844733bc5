/*
 * Supplies the concrete common dimensioning tab. The caption and side image are fixed in the
 * constructor, and RefreshTabImages rebuilds the inner image name from the concrete front, side
 * and back visibility flags of the given settings.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

using Ac.Mui;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HmCommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public HmCommonDimensioningInViewTabProvider()
        {
            TAG = "HMCommonDimensioning";

            DisplayName = "Common Dimensioning In View";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HMCommonDimensioningSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // Exceptions, such as a null VisibilityConcreteDetails, are swallowed and leave the
            // image unchanged.
            try
            {
                // Letters follow the order F, S, B, so side and back only gives
                // HMCommonDimensioningSB.png and all three give HMCommonDimensioningFSB.png.
                string tabInnerImage = "HMCommonDimensioning";

                if (settings.VisibilityConcreteDetails.Front)
                {
                    tabInnerImage += "F";
                }

                if (settings.VisibilityConcreteDetails.Side)
                {
                    tabInnerImage += "S";
                }

                if (settings.VisibilityConcreteDetails.Back)
                {
                    tabInnerImage += "B";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
