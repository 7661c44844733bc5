namespace ZalvaNex.Revit.WPFStyles.ObservableCollections
{
    /// <summary>
    /// The observable collection of the framing type list.
    /// </summary>
    public class ObservableCollectionWithItemChangeEvent<T> : ObservableCollectionEx<T>
    {
    }
}
