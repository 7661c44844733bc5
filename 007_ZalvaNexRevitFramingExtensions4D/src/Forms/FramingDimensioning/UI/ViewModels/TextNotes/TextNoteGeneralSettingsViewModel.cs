/*
 * Presents text note general settings to the UI by inheriting the wrapper unchanged, adding no
 * members of its own.
 */
using ZalvaNex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers.TextNote;
using ZalvaNex.WorkshopDrawings.TextNote;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TextNotes
{
    public class TextNoteGeneralSettingsViewModel : TextNoteGeneralSettingsWrapper
    {
        /// <summary>
        /// Both arguments go straight to the base wrapper constructor, so this class's behaviour
        /// comes entirely from the wrapper.
        /// </summary>
        public TextNoteGeneralSettingsViewModel(TextNoteGeneralSettings model, bool displayFullTextNoteSetting) : base(model,displayFullTextNoteSetting)
        {
        }
    }
}
