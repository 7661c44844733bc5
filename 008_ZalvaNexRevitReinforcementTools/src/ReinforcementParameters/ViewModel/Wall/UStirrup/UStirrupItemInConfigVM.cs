/*
 * Exposes three fields of a U-stirrup item for binding: spacing, wall edge and bar shape. The base
 * class takes the model and owner, and each property casts Model back to UStirrupItemInConfig to
 * read or write the field directly.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// Wraps a UStirrupItemInConfig; every property casts Model to that type.
    /// </summary>
    public class UStirrupItemInConfigVM : BarItemInConfigBaseVM
    {
        public UStirrupItemInConfigVM(UStirrupItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        public double Spacing
        {
            get => ((UStirrupItemInConfig) Model).Spacing;
            // SetProperty gets the model's field by ref through the cast, so the new value lands
            // in the model item itself. This needs Spacing to be a field of a class, because C#
            // cannot pass a property or an unboxed struct member by ref.
            set => SetProperty(ref ((UStirrupItemInConfig) Model).Spacing, value);
        }

        public PositionName WallEdge
        {
            get => ((UStirrupItemInConfig) Model).WallEdge;
            set => SetProperty(ref ((UStirrupItemInConfig) Model).WallEdge, value);
        }

        public BarShape BarShape
        {
            get => ((UStirrupItemInConfig) Model).BarShape;
            set => SetProperty(ref ((UStirrupItemInConfig) Model).BarShape, value);
        }
    }
}
