namespace ZalvaNex.Common.Filtering.Model
{
    /// <summary>
    /// How a filter's criteria combine.
    /// </summary>
    public enum FilterBooleanOperation
    {
        And,
        Or
    }
}
