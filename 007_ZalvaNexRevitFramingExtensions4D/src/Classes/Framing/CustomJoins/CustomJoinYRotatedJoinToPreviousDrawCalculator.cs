using System.Windows;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    /// <summary>
    /// Keeps the items of a group that follow a turned item on the turned item's level, so a group
    /// stands on one line.
    /// </summary>
    public class CustomJoinYRotatedJoinToPreviousDrawCalculator
    {
        private double? _groupY;

        public void OnNewGroupStart(BeamItemOnGrid item)
        {
            if (item.IndexInGroup == 0)
            {
                _groupY = null;
            }
        }

        public void OnYTranslationCalculated(BeamItemOnGrid item, ref Point topLeft)
        {
            if (_groupY.HasValue)
            {
                topLeft = new Point(topLeft.X, _groupY.Value);
            }
        }

        public void OnNewGroupEnd(BeamItemOnGrid item, Point topLeft)
        {
            if (item.Rotate90 && !_groupY.HasValue)
            {
                _groupY = topLeft.Y;
            }
        }
    }
}
