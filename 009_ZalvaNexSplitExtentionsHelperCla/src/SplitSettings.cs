namespace ZalvaNex.SplitExtentions
{
    /// <summary>
    /// Settings of a part split, kept with a part configuration.
    /// </summary>
    public class SplitSettings
    {
    }
}
