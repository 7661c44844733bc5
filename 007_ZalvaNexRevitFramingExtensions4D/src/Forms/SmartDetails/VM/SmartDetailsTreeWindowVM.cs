using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM
{
    /// <summary>
    /// The tree of the Smart Details configuration dialog: per kind of placement, its four detail
    /// priorities.
    /// </summary>
    public class SmartDetailsTreeWindowVM : SettingsTreeWindowVM<SmartDetailsConfiguration>
    {
        public SmartDetailsTreeWindowVM(SmartDetailsConfiguration settings) : base(settings)
        {
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsLineEndFaces", "Line Based, End Faces"), "LineEndFaces",
                new LineEndFacesTab(), new LineEndFacesTab2(), new LineEndFacesTab3(), new LineEndFacesTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsLineSideFaces", "Line Based, Side Faces"), "LineSideFaces",
                new LineSideFacesTabProvider(), new LineSideFacesTab2(), new LineSideFacesTab3(), new LineSideFacesTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsLineTopBottom", "Line Based, Top and Bottom"), "LineTopBottom",
                new LineTopBottomBasedTab(), new LineTopBottomBasedTab2(), new LineTopBottomBasedTab3(), new LineTopBottomBasedTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsLineVerticalSideFaces", "Line Based, Vertical Side Faces"), "LineVerticalSideFaces",
                new LineVerticalSideFacesTab(), new LineVerticalSideFacesTab2(), new LineVerticalSideFacesTab3(), new LineVerticalSideFacesTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsPointBased", "Point Based"), "PointBased",
                new PointBasedTabProvider(), new PointBasedTab2(), new PointBasedTab3(), new PointBasedTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsPointEndFaces", "Point Based, End Faces"), "PointEndFaces",
                new PointEndFacesTab(), new PointEndFacesTab2(), new PointEndFacesTab3(), new PointEndFacesTab4());
            AddNode(FramingLocalizationUtils.GetString("treeSmartDetailsPointSideFaces", "Point Based, Side Faces"), "PointSideFaces",
                new PointSideFacesTab(), new PointSideFacesTab2(), new PointSideFacesTab3(), new PointSideFacesTab4());
            RefreshTabImages();
        }
    }
}
