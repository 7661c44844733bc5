/*
 * Judges Revit lines equal by their Direction vectors alone, handing both equality and hashing to
 * a vector comparer that the constructor creates through Initialize; position and length play no
 * part.
 */
using System;
using System.Collections.Generic;
using ZalvaNex.Common.Geometry.VectorComparing.Equality;
using Autodesk.Revit.DB;

#pragma warning disable 659

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    public class ParallelLinesDirectionEqualityComparer: IEqualityComparer<Line>
    {
        
        private IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

    #region cTor

        public ParallelLinesDirectionEqualityComparer() => Initialize();

    #endregion

    #region Initializing

        public void Initialize()
        {
            _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer();
        }

    #endregion

    #region Methods

        /// <summary>
        /// Reads Direction on both lines, so a null line throws NullReferenceException.
        /// </summary>
        public bool Equals( Line line1, Line line2) => _parallelVectorEqualityComparer.Equals( line1.Direction, line2.Direction);

        /// <summary>
        /// Hashes with the same vector comparer so hash codes stay consistent with Equals.
        /// </summary>
        public int GetHashCode( Line line) =>  _parallelVectorEqualityComparer.GetHashCode(line.Direction);

    #endregion
    }
}
