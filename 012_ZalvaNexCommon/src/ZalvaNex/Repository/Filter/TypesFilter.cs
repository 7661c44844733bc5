namespace ZalvaNex.Repository.Filter
{
    /// <summary>
    /// The filter of the element types a settings editor offers; the editors hand it on.
    /// </summary>
    public class TypesFilter
    {
    }
}
