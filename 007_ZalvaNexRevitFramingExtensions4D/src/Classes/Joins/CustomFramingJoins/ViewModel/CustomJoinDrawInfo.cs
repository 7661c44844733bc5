using System.Collections.Generic;
using System.Windows;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel
{
    /// <summary>
    /// The extent of every group drawn so far: from its first item's top-left to the point after
    /// its last item.
    /// </summary>
    public class CustomJoinDrawInfo
    {
        public List<Rect> GroupBounds { get; } = new List<Rect>();

        public void OnGroupDrawEnd(Point firstTopLeft, Point nextTopLeft, BeamItemOnGrid last)
        {
            GroupBounds.Add(new Rect(firstTopLeft, new Point(nextTopLeft.X, firstTopLeft.Y + last.Height)));
        }
    }
}
