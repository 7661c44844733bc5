using ZalvaNex.Common.Model;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A dimensioning rule: the dimension type (by its element id) that the rule's dimensions are drawn with.
    /// </summary>
    public class ElementMeasureRule
    {
        public DisplayModel DimensionType { get; set; } = new DisplayModel();
    }
}
