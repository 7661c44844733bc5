using System.Windows.Controls;

namespace ZalvaNex.Revit.ReinforcementTools.Forms.BeamReinforcement
{
    /// <summary>
    /// Section picker above the settings tree: one choice of section shape (rectangle, L, T, round)
    /// with the shape's image between them.
    /// </summary>
    public class BeamSectionConfig : UserControl
    {
        public RadioButton button1 = new RadioButton { Content = "Rect", GroupName = "SectionShape" };
        public RadioButton button2 = new RadioButton { Content = "L", GroupName = "SectionShape" };
        public RadioButton button3 = new RadioButton { Content = "T", GroupName = "SectionShape" };
        public RadioButton button4 = new RadioButton { Content = "Round", GroupName = "SectionShape" };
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
