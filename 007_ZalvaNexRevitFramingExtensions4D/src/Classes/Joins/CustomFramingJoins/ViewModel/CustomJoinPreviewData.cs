using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel
{
    /// <summary>
    /// Layout of a join preview on its canvas: where it starts, the gap left between groups, and
    /// the shift that keeps a turned item in its cell.
    /// </summary>
    public class CustomJoinPreviewData
    {
        public Point CanvasTopLeft { get; set; } = new Point(10, 10);

        public double GroupGap { get; set; } = 10;

        /// <summary>
        /// The first item of every group but the first one starts a gap after the group before it.
        /// </summary>
        public Point GetItemsTopLeftPoint(BeamItemOnGrid item, Point current, List<BeamItemOnGrid> items, int index, CustomJoinDrawInfo info)
        {
            return item.IndexInGroup == 0 && index > 0 ? new Point(current.X + GroupGap, current.Y) : current;
        }

        /// <summary>
        /// A turned item keeps its cell: it is moved back by half the difference of its sides.
        /// </summary>
        public Transform GetRotate90TranslateTransform(BeamItemOnGrid item)
        {
            var shift = (item.Height - item.Width) / 2;
            return new TranslateTransform(shift, -shift);
        }
    }
}
