/*
 * Pairs a horizontal and a vertical sheet-size entry. Each entry is a caption group whose width
 * and length can be read swapped. InitDisplayAttributes fills in localized captions and the image
 * keys that the tab base class appends to its hover images. For example, hovering Horizontal under
 * SheathingDimensionsTree_Tab1 shows SheathingDimensionsTree_Tab1_2D_2.png.
 */
using System.Text;
using ZalvaNex.Utilities;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions
{
    public class SheatingDimensions
    {
        public SheatingDimensions()
        {
        }

        /// <summary>
        /// Both entries are created at construction, so InitDisplayAttributes can dereference them
        /// unless a caller assigns null.
        /// </summary>
        private SheetDimensions vertical = new SheetDimensions();

        public SheetDimensions Vertical
        {
            get { return vertical; }
            set { vertical = value; }
        }

        private SheetDimensions horizontal = new SheetDimensions();

        public SheetDimensions Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; }

        }

        public void InitDisplayAttributes(bool isPart)
        {
            // The sheathing caption is set first and is replaced by the shorter part caption when
            // isPart is true.
            Horizontal.DisplayName = Ac.Mui.Localization.GetString("globalCaptionHorizontalSheating");
            if (isPart)
            {
                Horizontal.DisplayName = Ac.Mui.Localization.GetString("globalCaptionHorizontal");
            }
            Horizontal.DisplayImage = "2";
            // An empty secondary key makes the hover logic fall back to the unsuffixed 3D image.
            Horizontal.DisplayImageSecondary = "";

            Vertical.DisplayName = Ac.Mui.Localization.GetString("globalCaptionVerticalSheating");
            if (isPart)
            {
                Vertical.DisplayName = Ac.Mui.Localization.GetString("globalCaptionVertical");
            }

            Vertical.DisplayImage = "1";
            Vertical.DisplayImageSecondary = "";
        }
    }

    public class SheetDimensions : UiGroupCaption
    {
        private double width;
        private double length;
        /// <summary>
        /// False by default, so Width and Length return the values they were given until Flip(true)
        /// is called.
        /// </summary>
        private bool dimensionsFliped;

        public SheetDimensions()
        {
        }

        public double Width
        {
            get
            {
                // When flipped, the getters exchange the stored values, and the fields themselves
                // are never swapped.
                if (dimensionsFliped)
                {
                    return length;
                }
                return width;
            }
            set
            {
                // Writes the stored width whatever the flip state. While flipped, setting Width to
                // 5 therefore changes what Length returns.
                width = value;
            }
        }

        [XmlIgnore]
        public double Height { get; set; }

        public double Length
        {
            get
            {
                if (dimensionsFliped)
                {
                    return width;
                }
                return length;
            }
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Sets an absolute state rather than toggling, so calling Flip(true) twice leaves the
        /// sheet flipped.
        /// </summary>
        internal void Flip(bool flip)
        {
            dimensionsFliped = flip;
        }

        /// <summary>
        /// Tests both orientations, with inclusive comparisons, so the flip state never changes the
        /// result. For Length 2500 and Width 1250, the pair (1200, 2400) fails the first test (2400
        /// &gt; 1250) and passes the second (1200 ≤ 1250 and 2400 ≤ 2500).
        /// </summary>
        internal bool AllowsDimensions(double d1, double d2)
        {
            if (DoubleUtilities.IsLessOrEqual(d1, Length) && DoubleUtilities.IsLessOrEqual(d2, Width))
                return true;

            if (DoubleUtilities.IsLessOrEqual(d1, Width) && DoubleUtilities.IsLessOrEqual(d2, Length))
                return true;

            return false;
        }
    }
}
