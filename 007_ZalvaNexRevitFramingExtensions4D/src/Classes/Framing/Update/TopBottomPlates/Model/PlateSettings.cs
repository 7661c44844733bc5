/*
 * Pairs an optional connection block with additional plate settings, and reads the common type
 * info of that block's first definition item.
 */
#region Namespaces

using System.Linq;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

#endregion

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model
{
    public class PlateSettings
    {
        public CustomConnectionBase? Block { get; set; }

        public PlateAdditionalSettings Settings { get; set; } = new PlateAdditionalSettings();

        /// <summary>
        /// Returns null if the block, its definition, items or the first item's type definition is
        /// null, or if the item list is empty.
        /// </summary>
        public CommonTypeInfoBase? GetFirstCommonTypeInfoBase()
        {
            return Block?.Definition?.Items?.FirstOrDefault()?.TypeDefinition?.ToCommonTypeInfoBase();
        }
    }
}
