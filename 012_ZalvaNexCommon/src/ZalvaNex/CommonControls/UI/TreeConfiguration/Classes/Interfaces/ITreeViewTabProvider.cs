namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>
    /// One tab of a tree-window node: the tag names the view template, Data is what it binds to.
    /// </summary>
    public interface ITreeViewTabProvider
    {
        string TAG { get; set; }

        string DisplayName { get; set; }

        object Data { get; set; }

        bool IsVisible { get; set; }
    }
}
