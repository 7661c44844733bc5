/*
 * Holds whether an opening is extended, with left and right flags that fall back to the shared
 * IsExtended value.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.Opening
{
    public class OpeningExtensionInfo
    {
        /// <summary>
        /// Null until this side is set or first read.
        /// </summary>
        private bool? _isExtendedLeft;
        private bool? _isExtendedRight;
        public bool IsExtended;

        public OpeningExtensionInfo()
        {
            
        }

        public bool IsExtendedLeft 
        {
            get
            {
                // The first read copies IsExtended and keeps it, so later changes to IsExtended no
                // longer affect this side.
                if (_isExtendedLeft == null)
                {
                    _isExtendedLeft = IsExtended;
                }
                return _isExtendedLeft.Value;
            }
            set => _isExtendedLeft = value;
        }

        public bool IsExtendedRight
        {
            get
            {
                if (_isExtendedRight == null)
                {
                    _isExtendedRight = IsExtended;
                }
                return _isExtendedRight.Value;
            }
            set => _isExtendedRight = value;
        }
    }
}
