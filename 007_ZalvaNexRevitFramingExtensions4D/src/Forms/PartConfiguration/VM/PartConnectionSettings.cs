/*
 * Holds one part's connection and placement settings for the part configuration UI, including a
 * split position given either as a stud number or as an offset from the end. The stud number wins:
 * any non-zero SplitAtStudPossition makes the offset count as undefined and disables its editor.
 * DisplayName is kept out of the XML.
 */
using ZalvaNex.Revit.WPFStyles.Base;
using System.Linq;
using System.Xml.Serialization;
using ZalvaNex.Utilities;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using System.ComponentModel;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class PartConnectionSettings : UiGroupCaption
    {
        /// <summary>
        /// Display name in list with captions
        /// </summary>
        [XmlIgnore]
        public string DisplayName { get; set; } = "";
        public PartConnectionSettings()
        {
        }

        #region Connection and positioning properties
        //End Extension of sheating from each side
        public double PartExtension { get; set; }
        public bool BuildInPlace { get; set; }
        public double Gap { get; set; }
        public bool Excluded { get; set; }
        public bool ConnectToLinkedWall { get; set; }

        private int _splitAtStudPossition;
        public int SplitAtStudPossition
        {
            get => _splitAtStudPossition;
            set
            {
                _splitAtStudPossition = value;
                // IsSplitWithOffsetFromEndEnabled is computed and has no setter, so without this
                // notification a bound control would not refresh when the stud number changes.
                OnPropertyChanged("IsSplitWithOffsetFromEndEnabled");
            }
        }

        public double SplitWithOffsetFromEnd { get; set; }

        public bool IsSplitWithOffsetFromEndEnabled => !HasPreDefinedSplitPositionByStudNumber();
        #endregion

        #region Methods
        public bool HasPreDefinedSplitPositionByStudNumberOrOffset()
        {
            return HasPreDefinedSplitPositionByStudNumber() ||
                   HasPreDefinedSplitPositionWithOffsetFromEnd();
        }
        public bool HasPreDefinedSplitPositionByStudNumber()
        {
            // Any non-zero value counts as a stud-number split, negative ones included.
            return SplitAtStudPossition != 0;
        }
        public bool HasPreDefinedSplitPositionWithOffsetFromEnd()
        {
            // Stud 0 with offset 0.5 gives true; stud 3 with offset 0.5 gives false; stud 0 with
            // offset 0 gives false, because IsMoreAndNotEqual requires the offset to be above
            // zero.
            return HasPreDefinedSplitPositionByStudNumber() == false
                    && DoubleUtilities.IsMoreAndNotEqual(SplitWithOffsetFromEnd, 0);

        }
        #endregion
    }

}
