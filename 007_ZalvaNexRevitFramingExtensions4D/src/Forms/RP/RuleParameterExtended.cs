namespace ZalvaNex.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// One rule parameter of a tab; its value may itself hold further tabs.
    /// </summary>
    public class RuleParameterExtended
    {
        public object ValueObject { get; set; }
    }
}
