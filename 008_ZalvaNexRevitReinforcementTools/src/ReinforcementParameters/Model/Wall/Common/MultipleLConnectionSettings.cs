namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>
    /// Bar items of the four corners of an L connection: outer and inner corner of the L and the B wall.
    /// </summary>
    public class MultipleLConnectionSettings<T>
    {
        public SideSettings<T> LOuter = new SideSettings<T>();
        public SideSettings<T> BOuter = new SideSettings<T>();
        public SideSettings<T> LInner = new SideSettings<T>();
        public SideSettings<T> BInner = new SideSettings<T>();
    }
}
