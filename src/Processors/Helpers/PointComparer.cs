/*
 * Orders ImGearPoint values first by X and then by Y, so sorting with it places identical points
 * next to each other, and Compare returns 0 only when both coordinates match.
 */
using System.Collections;

using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.Helpers
{
    /// <summary>
    /// Point comparer for redundancy reduction.
    /// </summary>
    internal class PointComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Both arguments are cast to ImGearPoint, so any other object type throws
        /// InvalidCastException. Example: (2,9) sorts before (3,0) on X, and (3,0) before (3,4) on
        /// Y.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            ImGearPoint baseNode = (ImGearPoint)x;
            ImGearPoint compNode = (ImGearPoint)y;
            if (baseNode.X < compNode.X)
                return -1;
            else if (baseNode.X > compNode.X)
                return 1;
            else
            {
                if (baseNode.Y < compNode.Y)
                    return -1;
                else if (baseNode.Y > compNode.Y)
                    return 1;
                else
                    return 0;
            }
        }

        #endregion IComparer Members
    }
}
