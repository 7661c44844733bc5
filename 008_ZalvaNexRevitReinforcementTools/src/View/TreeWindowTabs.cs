/*
 * Declares a tab type that reuses an inherited tab base, setting its tag and display name when
 * constructed.
 */
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace ZalvaNex.Revit.ReinforcementTools.View
{
    public class TreeWindowTabs : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Both arguments are stored as given, with no check for null or empty values.
        /// </summary>
        public TreeWindowTabs(string displayName, string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }
    }
}
