using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base
{
    /// <summary>
    /// View model over a configuration object: its properties read and write the model in place
    /// and raise PropertyChanged.
    /// </summary>
    public class ModelWrapperSimple<T> : BindableBase
    {
        public ModelWrapperSimple(T model)
        {
            Model = model;
        }

        public T Model { get; }
    }
}
