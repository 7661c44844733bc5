using ZalvaNex.WorkshopDrawings.TextNote;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers.TextNote
{
    /// <summary>
    /// Wraps the general text-note settings for the dimensioning dialog; the flag tells whether
    /// the dialog shows all of them.
    /// </summary>
    public class TextNoteGeneralSettingsWrapper
    {
        public TextNoteGeneralSettingsWrapper(TextNoteGeneralSettings model, bool displayFullTextNoteSetting)
        {
            Model = model;
            DisplayFullTextNoteSetting = displayFullTextNoteSetting;
        }

        public TextNoteGeneralSettings Model { get; }

        public bool DisplayFullTextNoteSetting { get; }
    }
}
