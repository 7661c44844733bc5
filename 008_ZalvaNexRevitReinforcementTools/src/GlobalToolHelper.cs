using ZalvaNex.ElementExtentions;

namespace ZalvaNex.Revit.ReinforcementTools
{
    /// <summary>What the running reinforcement command hands on to its tools.</summary>
    public static class GlobalToolHelper
    {
        /// <summary>The document and the transaction of the running command; the command sets it.</summary>
        public static DocumentContainer DocContainer { get; set; }
    }
}
