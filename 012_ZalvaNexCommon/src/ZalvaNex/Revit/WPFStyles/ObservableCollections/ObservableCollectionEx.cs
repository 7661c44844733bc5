using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZalvaNex.Revit.WPFStyles.ObservableCollections
{
    /// <summary>
    /// The observable collection that the suite's view models bind to.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items) : base(items)
        {
        }
    }
}
