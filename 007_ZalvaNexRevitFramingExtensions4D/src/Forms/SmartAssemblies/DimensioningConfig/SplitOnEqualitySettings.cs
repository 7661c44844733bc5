using System.ComponentModel;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// Whether a chain of equal dimensions is split into single ones.
    /// </summary>
    public class SplitOnEqualitySettings : INotifyPropertyChanged
    {
        private bool _splitDimensionsOnEquality;

        public bool SplitDimensionsOnEquality
        {
            get => _splitDimensionsOnEquality;
            set
            {
                _splitDimensionsOnEquality = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SplitDimensionsOnEquality)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
