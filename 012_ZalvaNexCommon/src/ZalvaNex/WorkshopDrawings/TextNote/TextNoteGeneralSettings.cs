namespace ZalvaNex.WorkshopDrawings.TextNote
{
    /// <summary>
    /// General settings of the text notes on shop drawings.
    /// </summary>
    public class TextNoteGeneralSettings
    {
    }
}
