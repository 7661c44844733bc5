namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>Settings of a kind of bar that has one side.</summary>
    public class SingleSideSettings<T>
    {
        public SideSettings<T> SideSettings = new SideSettings<T>();
    }
}
