using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Bar shape.
    /// </summary>
    public enum BarShape
    {
        /// <summary>
        /// O-shape.
        /// </summary>
        [LocalizationKey("labelOShape", "O-Shape.", "")]
        OShape,
        /// <summary>
        /// U-shape.
        /// </summary>
        [LocalizationKey("labelUShape", "U-Shape.", "")]
        UShape,
        /// <summary>
        /// U-shape 90.
        /// </summary>
        [LocalizationKey("labelUShape90", "U-Shape 90.", "")]
        UShape90,
        /// <summary>
        /// U-shape inverted.
        /// </summary>
        [LocalizationKey("labelUShapeInverted", "U-Shape Inverted.", "")]
        UShapeInverted,
        /// <summary>
        /// I-shape.
        /// </summary>
        [LocalizationKey("labelIShape", "I-Shape.", "")]
        IShape,
        /// <summary>
        /// I-shape 90.
        /// </summary>
        [LocalizationKey("labelIShape90", "I-Shape 90.", "")]
        IShape90,
        /// <summary>
        /// L-shape.
        /// </summary>
        [LocalizationKey("labelLShape", "L-Shape.", "")]
        LShape,
        /// <summary>
        /// Straight.
        /// </summary>
        [LocalizationKey("labelStraight", "Straight.", "")]
        Straight,
        /// <summary>
        /// Type 1.
        /// </summary>
        [LocalizationKey("labelType1", "Type-1.", "")]
        Type1,
        /// <summary>
        /// Type-2.
        /// </summary>
        [LocalizationKey("labelType2", "Type-2.", "")]
        Type2,
    };
}
