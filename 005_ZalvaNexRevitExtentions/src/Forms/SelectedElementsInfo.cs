/*
 * Holds placement data for one Revit element: its id, insertion point and host element, plus
 * optional facing and hand orientation vectors and a rotation value. Two constructors differ only
 * in whether the orientation fields are filled. Every property is a plain read-write pass-through
 * with no validation or copying.
 */
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.Extentions.Forms
{
    public class SelectedElementsInfo
    {
        private ElementId _id;
        private XYZ _insertionPoint;
        private Element _host;


        private XYZ _facingOrientation;
        private XYZ _handOrientation;
        /// <summary>
        /// Stored exactly as passed in, with no unit conversion or normalisation here.
        /// </summary>
        private double _rotation;

        public XYZ HandOrientation
        {
            get => _handOrientation; set => _handOrientation = value;
        }
        public XYZ FacingOrientation
        {
            get => _facingOrientation; set => _facingOrientation = value;
        }
        public double Rotation
        {
            get => _rotation; set => _rotation = value;
        }
        public Element Host
        {
            get => _host; set => _host = value;
        }

        /// <summary>
        /// With this constructor, FacingOrientation and HandOrientation stay null and Rotation
        /// stays 0, so readers must check for that before using them.
        /// </summary>
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint,Element host)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
        }
        public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation, XYZ handOrientation)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
            _facingOrientation = facing;
            _rotation = rotation;
            _handOrientation = handOrientation;
        }

        public XYZ InsertionPoint
        {
            get => _insertionPoint; set => _insertionPoint = value;
        }
        public ElementId Id
        {
            get => _id; set => _id = value;
        }
    }
}
