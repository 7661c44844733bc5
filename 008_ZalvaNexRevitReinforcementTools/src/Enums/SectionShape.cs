namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Cross-section shape of a beam, column or corbel; NonBeam marks an element that is not a beam.
    /// </summary>
    public enum SectionShape
    {
        Rect,
        RectCutBot,
        Round,
        LLeft,
        LRight,
        LLeft180,
        LRight180,
        TSym,
        TNonSym,
        TInvertSym,
        TInvertNonSym,
        NonBeam,
    }
}
