namespace ZalvaNex.Revit.FramingDimensioning.Common.Factories
{
    public interface IFactory<TProduct, TKey>
    {
        TProduct Create(TKey key);
    }
}
