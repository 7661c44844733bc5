namespace ZalvaNex.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Gives a value worked out from the context it is handed.
    /// </summary>
    public interface IValueProvider<TIn, TOut>
    {
        TOut Provide(TIn context);
    }
}
