using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// One kind of setting for the inner and for the outer sheathing of a wall.
    /// </summary>
    public class InnerOuterSheathingSettings<T> where T : UiGroupCaption, new()
    {
        public T InnerSheathing { get; set; } = new T();

        public T OuterSheathing { get; set; } = new T();

        /// <summary>
        /// Captions are not saved, so they are set after loading; hovering the inner sheathing
        /// shows picture "1", the outer one "2".
        /// </summary>
        public void InitDisplayAttributes()
        {
            InnerSheathing.DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "Inner Sheathing");
            InnerSheathing.DisplayImage = "1";
            OuterSheathing.DisplayName = Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "Outer Sheathing");
            OuterSheathing.DisplayImage = "2";
        }
    }
}
