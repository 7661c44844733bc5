namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    /// <summary>
    /// The settings of a block of noggings.
    /// </summary>
    public class NoggingBlock
    {
        /// <summary>The noggings reach past the studs at the block's ends.</summary>
        public bool ExtendEnds { get; set; }
    }
}
