namespace ZalvaNex.Repository.Configuration
{
    /// <summary>
    /// A configuration that can give an independent copy of itself.
    /// </summary>
    public interface IXmlConfigurationWithPersistance<T>
    {
        T Copy();
    }
}
