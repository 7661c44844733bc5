namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Owner property.
    /// </summary>
    public enum OwnerProperty
    {
        /// <summary>
        /// NotSet.
        /// </summary>
        NotSet,
        /// <summary>
        /// TopOpeningUStirrup.
        /// </summary>
        TopOpeningUStirrup,
        /// <summary>
        /// BottomOpeningUStirrup.
        /// </summary>
        BottomOpeningUStirrup,
        /// <summary>
        /// LeftOpeningUStirrup.
        /// </summary>
        LeftOpeningUStirrup,
        /// <summary>
        /// RightOpeningUStirrup.
        /// </summary>
        RightOpeningUStirrup,
        /// <summary>
        /// VerticalPerimeterUStirrup.
        /// </summary>
        VerticalPerimeterUStirrup,
        /// <summary>
        /// HorizontalPerimeterUStirrup.
        /// </summary>
        HorizontalPerimeterUStirrup,
        /// <summary>
        /// ExternalLayerVerticalBar.
        /// </summary>
        ExternalLayerVerticalBar,
        /// <summary>
        /// ExternalLayerHorizontalBar.
        /// </summary>
        ExternalLayerHorizontalBar,
        /// <summary>
        /// InternalLayerVerticalBar.
        /// </summary>
        InternalLayerVerticalBar,
        /// <summary>
        /// InternalLayerHorizontalBar.
        /// </summary>
        InternalLayerHorizontalBar,
        /// <summary>
        /// OpeningTopEdgeBar.
        /// </summary>
        OpeningTopEdgeBar,
        /// <summary>
        /// OpeningBottomEdgeBar.
        /// </summary>
        OpeningBottomEdgeBar,
        /// <summary>
        /// OpeningLeftEdgeBar.
        /// </summary>
        OpeningLeftEdgeBar,
        /// <summary>
        /// OpeningRightEdgeBar.
        /// </summary>
        OpeningRightEdgeBar,
        /// <summary>
        /// OpeningDiagonalEdgeBar.
        /// </summary>
        OpeningDiagonalEdgeBar,
        /// <summary>
        /// PerimeterEdge.
        /// </summary>
        PerimeterEdge,
        /// <summary>
        /// AdditionalEdge.
        /// </summary>
        AdditionalEdge,
        /// <summary>
        /// PerimeterDiagonal.
        /// </summary>
        PerimeterDiagonal,
        /// <summary>
        /// DoorEdge.
        /// </summary>
        DoorEdge,
        /// <summary>
        /// DoorDiagonal.
        /// </summary>
        DoorDiagonal,
        /// <summary>
        /// DoorUStirrup.
        /// </summary>
        DoorUStirrup,
        /// <summary>
        /// BeamMainBar.
        /// </summary>
        BeamMainBar,
        /// <summary>
        /// BeamStirrup.
        /// </summary>
        BeamStirrup,
        /// <summary>
        /// BeamSupport.
        /// </summary>
        BeamSupport,
        /// <summary>
        /// ColumnMainBar.
        /// </summary>
        ColumnMainBar,
        /// <summary>
        /// ColumnStirrup.
        /// </summary>
        ColumnStirrup,
        /// <summary>
        /// ColumnCorbel.
        /// </summary>
        ColumnCorbel,
        /// <summary>
        /// LOuter.
        /// </summary>
        LOuter,
        /// <summary>
        /// BOuter.
        /// </summary>
        BOuter,
        /// <summary>
        /// LInner.
        /// </summary>
        LInner,
        /// <summary>
        /// BInner.
        /// </summary>
        BInner,
        /// <summary>
        /// AdditionalBar.
        /// </summary>
        AdditionalBar,
        /// <summary>
        /// StructuralFabricArea.
        /// </summary>
        StructuralFabricArea,
    }
}
