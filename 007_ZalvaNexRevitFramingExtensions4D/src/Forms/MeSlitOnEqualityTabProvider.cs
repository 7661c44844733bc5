/*
 * Supplies the main-element split-on-equality tab with a fixed caption and side image. Each
 * RefreshTabImages call picks one of two inner images from MainElementSplitOnEquality.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class MeSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
        {
            TAG = "MESlitOnEquality";

            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\JointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // Exceptions are swallowed, keeping the last image.
            try
            {
                // The name has no HD or HM prefix: the result is JointDimensionsJ.png when
                // splitting is on, else JointDimensions.png.
                string tabInnerImage = "JointDimensions";

                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality)
                {
                    tabInnerImage += "J";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
