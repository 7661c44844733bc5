/*
 * Holds the dimension group selections for a rule; the constructor fills them with three default
 * entries whose selected models are all built with the same arguments.
 */
using ZalvaNex.Common.Model;
using ZalvaNex.Revit.FramingDimensioning.Common.Model.DTOs.DisplayModels;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    public class GroupingConfiguration
    {
        public GroupingConfiguration()
        {
            Initialize();
        }

        /// <summary>
        /// Starts with exactly three entries, but the public setter can replace the array with one
        /// of any length or with null.
        /// </summary>
        public SelectionDisplayModel[] DimensionGroups { get; set; }

        /// <summary>
        /// Runs only from the constructor; each entry gets its own DisplayModel instance, so
        /// changing one group's selection does not alter the others.
        /// </summary>
        private void Initialize()
        {
            DimensionGroups = new SelectionDisplayModel[]
                     {
                          new SelectionDisplayModel{ SelectedModel = new DisplayModel("0",string.Empty)},
                          new SelectionDisplayModel{ SelectedModel = new DisplayModel("0",string.Empty)},
                          new SelectionDisplayModel{ SelectedModel = new DisplayModel("0",string.Empty)}
                     };
        }
    }
}
