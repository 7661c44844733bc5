using ZalvaNex.Common.Model;

namespace ZalvaNex.Revit.FramingDimensioning.Common.Model.DTOs.DisplayModels
{
    /// <summary>
    /// A choice in the rule settings: the item selected for it.
    /// </summary>
    public class SelectionDisplayModel
    {
        public DisplayModel SelectedModel { get; set; }
    }
}
