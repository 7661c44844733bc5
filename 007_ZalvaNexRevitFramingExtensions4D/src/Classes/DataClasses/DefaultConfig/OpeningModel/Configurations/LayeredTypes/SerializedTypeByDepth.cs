namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes
{
    /// <summary>
    /// A type saved by reference together with the depth it takes in a layered item.
    /// </summary>
    public class SerializedTypeByDepth : SerializedType
    {
        public SerializedTypeByDepth()
        {
        }

        public SerializedTypeByDepth(SerializedTypeByDepth from)
        {
        }
    }
}
