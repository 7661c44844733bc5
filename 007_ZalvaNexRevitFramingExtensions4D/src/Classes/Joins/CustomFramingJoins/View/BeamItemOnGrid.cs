using System.Windows;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View
{
    /// <summary>
    /// One item of the preview: its drawn element, its cell's size, its place in its group and how
    /// it is aligned and turned.
    /// </summary>
    public class BeamItemOnGrid
    {
        public FrameworkElement Round { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public int IndexInGroup { get; set; }

        public int TotalCountInGroup { get; set; }

        public JoinItemAllignType AllignType { get; set; }

        public bool Rotate90 { get; set; }

        public bool Rotate180 { get; set; }

        public JoinItemRotatedPositionType RotatedPosition { get; set; }

        /// <summary>
        /// The width the item takes in its row: its height when it is turned by 90 degrees.
        /// </summary>
        public double GetWidth()
        {
            return Rotate90 ? Height : Width;
        }
    }
}
