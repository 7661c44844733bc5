using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.Forms.DrawTools
{
    /// <summary>
    /// The preview items of a list of bar items: one group an item, one circle a bar of it.
    /// </summary>
    public class BeamsGeneratorRebar
    {
        public const double BarSize = 20;

        public List<BeamItemOnGrid> Generate(List<BarItemInConfigBaseVM> itemsInConfig)
        {
            var result = new List<BeamItemOnGrid>();
            foreach (var item in itemsInConfig)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    result.Add(new BeamItemOnGrid
                    {
                        Round = new Ellipse { Width = BarSize, Height = BarSize, Fill = Brushes.Black },
                        Width = BarSize,
                        Height = BarSize,
                        IndexInGroup = i,
                        TotalCountInGroup = item.Count
                    });
                }
            }
            return result;
        }
    }
}
