/*
 * Groups one direction's distribution, spacing and bar type; each part is created at construction,
 * so none starts null.
 */
namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Main bars of one direction.
    /// </summary>
    public class MainBarSettings
    {
        public MainBarCover MainBarCover = new MainBarCover();
        public MainBarLength MainBarLength = new MainBarLength();
        public MainBarRebar RebarBar = new MainBarRebar();
    }
}
