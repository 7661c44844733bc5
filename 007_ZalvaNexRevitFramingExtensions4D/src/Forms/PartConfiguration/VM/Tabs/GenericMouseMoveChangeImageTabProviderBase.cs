/*
 * A tab whose tag, caption, image folder and base name are passed as arguments, so a tab can be
 * set up without its own subclass. The images are built once all four are stored.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class GenericMouseMoveChangeImageTabProviderBase : MouseMoveChangeImageTabBase
    {
        public GenericMouseMoveChangeImageTabProviderBase(string tag, string displayName, string baseImagePath, string baseImageName) 
        {
            base.TAG = tag;
            base.DisplayName = displayName;
            BaseImagePath = baseImagePath;
            BaseImageName = baseImageName;
            SetDefaultImages();
        }
    }
}
