namespace ZalvaNex.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Gives a value that needs no input.
    /// </summary>
    public interface IProvider<out T>
    {
        T Provide();
    }
}
