using ZalvaNex.WorkshopDrawings.TextNote;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers.TextNote
{
    /// <summary>
    /// Wraps the general text-note settings for the dimensioning dialog.
    /// </summary>
    public class TextNoteGeneralSettingsWrapper
    {
        public TextNoteGeneralSettingsWrapper(TextNoteGeneralSettings model, bool displayFullTextNoteSetting)
        {
            Model = model;
        }

        public TextNoteGeneralSettings Model { get; }
    }
}
