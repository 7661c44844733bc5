namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>
    /// Settings of a group that has one side only.
    /// </summary>
    public class SingleSideSettings<T>
    {
        public SideSettings<T> SideSettings = new SideSettings<T>();
    }
}
