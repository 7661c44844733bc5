/*
 * Supplies the rebar split-on-equality tab and derives both image names from its TAG. The side
 * image is DimRebarsJointDimensionsSide.png, and RefreshTabImages picks the inner image from
 * RebarsSplitOnEquality.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class RebarSplitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public RebarSplitOnEqualityTabProvider()
        {
            TAG = "DimRebarsJointDimensions";

            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\" + TAG + "Side.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // Because the name starts from TAG, changing TAG also changes both image file
                // names; with splitting on, the result is DimRebarsJointDimensionsJ.png.
                string tabInnerImage = TAG;

                if (settings.RebarsSplitOnEquality.SplitDimensionsOnEquality)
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
