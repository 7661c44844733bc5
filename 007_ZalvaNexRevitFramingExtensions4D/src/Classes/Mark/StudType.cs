namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// The role of a framing member in a frame.
    /// </summary>
    public enum StudType
    {
        INVALID,
        HeaderStud,
        KingStud,
        SillStud,
        TrimmerStud,
        TopTrimmerStud,
        BottomCripleStud,
        TopCrippleStud,
        BottomTrimmerStud,
        TopSupportHeaderStud,
        TopStud,
        BottomStud,
        NoggingStud,
        VerticalStud,
        Nogging
    }
}
