namespace ZalvaNex.Revit.ReinforcementTools.RebarHost.Model
{
    /// <summary>
    /// A beam's or column's link to its reinforcement configuration.
    /// </summary>
    public class RebarHostAndConfigInfo
    {
    }
}
