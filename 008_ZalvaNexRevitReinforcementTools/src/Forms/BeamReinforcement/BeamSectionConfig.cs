using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZalvaNex.Revit.ReinforcementTools.Forms.BeamReinforcement
{
    /// <summary>
    /// Section picker above the settings tree: one toggle a section shape (rectangle, L, T, round)
    /// with the shape's image between them.
    /// </summary>
    public class BeamSectionConfig : UserControl
    {
        public ToggleButton button1 = new ToggleButton { Content = "Rect" };
        public ToggleButton button2 = new ToggleButton { Content = "L" };
        public ToggleButton button3 = new ToggleButton { Content = "T" };
        public ToggleButton button4 = new ToggleButton { Content = "Round" };
        public Image image2 = new Image();
        public Image image3 = new Image();

        public BeamSectionConfig()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var child in new System.Windows.UIElement[] { button1, button2, image2, button3, image3, button4 })
            {
                panel.Children.Add(child);
            }
            Content = panel;
        }
    }
}
