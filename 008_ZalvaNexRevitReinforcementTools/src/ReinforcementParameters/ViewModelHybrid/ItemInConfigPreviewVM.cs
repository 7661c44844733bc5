using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid
{
    /// <summary>
    /// Preview of a join item in a configuration list; it holds no settings of its own yet.
    /// </summary>
    public class ItemInConfigPreviewVM : BindableBase
    {
        public ItemInConfigPreviewVM()
        {
        }

        public ItemInConfigPreviewVM(ItemInConfigPreviewVM from)
        {
        }
    }
}
