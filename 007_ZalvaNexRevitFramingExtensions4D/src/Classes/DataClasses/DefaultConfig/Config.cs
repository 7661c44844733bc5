using System.ComponentModel;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// Frame configuration kinds: the cladding a frame configuration is made for.
    /// </summary>
    public class Config
    {
        public enum ConfigurationType
        {
            [Description("None")]
            NONE,
            Wood,
            WoodLog,
            Siding,
            VerticalSiding,
            Batting
        }
    }
}
