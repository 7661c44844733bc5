namespace ZalvaNex.Revit.ExcelReader.Utils
{
    /// <summary>
    /// One argument value handed to the Excel reader.
    /// </summary>
    public interface IArgument<T>
    {
        T Value { get; }
    }
}
