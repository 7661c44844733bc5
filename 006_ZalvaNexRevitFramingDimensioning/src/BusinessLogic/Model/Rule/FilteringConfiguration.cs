/*
 * Holds one filter setting: two display-model selections, criteria text and a boolean operation,
 * with the constructor filling defaults through Initialize.
 */
using ZalvaNex.Common.Filtering.Model;
using ZalvaNex.Common.Model;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    public class FilteringConfiguration
    {
        public FilteringConfiguration()
        {
            Initialize();
        }
        public DisplayModel FilterBy { get; set; } 
        public DisplayModel Filter { get; set; } 
        public string FilterCriteriaApi { get; set; }
        public string FilterCriteria { get; set; }
        public FilterBooleanOperation BooleanOperation { get; set; }
        /// <summary>
        /// Public, so callers can call it again to reset FilterBy, Filter and FilterCriteria;
        /// FilterCriteriaApi and BooleanOperation keep whatever values they already had.
        /// </summary>
        public void Initialize()
        {
            FilterBy = new DisplayModel();
            Filter = new DisplayModel();
            FilterCriteria = string.Empty;
        }
    }

}
