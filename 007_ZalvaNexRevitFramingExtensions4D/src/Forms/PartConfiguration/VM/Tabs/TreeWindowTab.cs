/*
 * A tree tab with only a caption and a tag, with no images or hover commands. Its constructor
 * takes the caption before the tag, the reverse of the generic image tab.
 */
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using System.Windows;
using System.Xml.Serialization;
using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class TreeWindowTab : TreeViewTabProviderBase
    {       
        public TreeWindowTab(string displayName, string tag) : base()
        {
            base.TAG = tag;
            base.DisplayName = displayName;
        }
    }
}
