namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The kind of nogging a nogging block makes.
    /// </summary>
    public enum TypeOfNogging
    {
        Standard,
        HorizontalAdditional
    }
}
