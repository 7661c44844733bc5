using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Edge name.
    /// </summary>
    public enum PositionName
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        [LocalizationKey("globalCaptionUndefined", "Undefined", "")]
        Undefined,
        /// <summary>
        /// Bottom.
        /// </summary>
        [LocalizationKey("globalCaptionBottom", "Bottom", "")]
        Bottom,
        /// <summary>
        /// Top.
        /// </summary>
        [LocalizationKey("globalCaptionTop", "Top", "")]
        Top,
        /// <summary>
        /// Left.
        /// </summary>
        [LocalizationKey("globalCaptionLeft", "Left", "")]
        Left,
        /// <summary>
        /// Right.
        /// </summary>
        [LocalizationKey("globalCaptionRight", "Right", "")]
        Right,
        /// <summary>
        /// BottomLeft.
        /// </summary>
        [LocalizationKey("globalCaptionBottomLeft", "BottomLeft", "")]
        BottomLeft,
        /// <summary>
        /// TopLeft.
        /// </summary>
        [LocalizationKey("globalCaptionTopLeft", "TopLeft", "")]
        TopLeft,
        /// <summary>
        /// TopRight.
        /// </summary>
        [LocalizationKey("globalCaptionTopRight", "TopRight", "")]
        TopRight,
        /// <summary>
        /// BottomRight.
        /// </summary>
        [LocalizationKey("globalCaptionBottomRight", "BottomRight", "")]
        BottomRight,
        /// <summary>
        /// LeftBottom.
        /// </summary>
        [LocalizationKey("globalCaptionLeftBottom", "LeftBottom", "")]
        LeftBottom,
        /// <summary>
        /// LeftTop.
        /// </summary>
        [LocalizationKey("globalCaptionLeftTop", "LeftTop", "")]
        LeftTop,
        /// <summary>
        /// RightBottom.
        /// </summary>
        [LocalizationKey("globalCaptionRightBottom", "RightBottom", "")]
        RightBottom,
        /// <summary>
        /// RightTop.
        /// </summary>
        [LocalizationKey("globalCaptionRightTop", "RightTop", "")]
        RightTop,
        /// <summary>
        /// Top and bottom.
        /// </summary>
        [LocalizationKey("globalCaptionTopBottom", "Top & Bottom", "")]
        TopAndBottom,
        /// <summary>
        /// Left and right.
        /// </summary>
        [LocalizationKey("globalCaptionLeftAndRight", "Left & Right", "")]
        LeftAndRight,
        /// <summary>
        /// Arc.
        /// </summary>
        [LocalizationKey("globalCaptionArc", "Arc", "")]
        Arc,
        /// <summary>
        /// Start.
        /// </summary>
        [LocalizationKey("globalCaptionStart", "Start", "")]
        Start,
        /// <summary>
        /// End.
        /// </summary>
        [LocalizationKey("globalCaptionEnd", "End", "")]
        End,
        /// <summary>
        /// StartAndEnd.
        /// </summary>
        [LocalizationKey("globalCaptionStartAndEnd", "Start & End", "")]
        StartAndEnd,
    }
}
