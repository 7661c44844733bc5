using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// Base of the Smart Details tabs. Each tab sets its picture once, from the UI language; unlike
    /// the part configuration tabs, hovering does not change it.
    /// </summary>
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderBase
    {
    }
}
