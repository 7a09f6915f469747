using System;
using System.Drawing;

namespace ImageGear.ART.Forms.Processors.Helpers
{
    /// <summary>
    /// Point array.
    /// </summary>
    internal class PointArray
    {
        /// <summary>
        /// Growable point storage. Every point written through the indexer or Add is passed through
        /// the limiter first.
        /// </summary>
        InteractionAreaLimiter interactionLimiter;
        System.Drawing.Point[] points;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interactionLimiter">Limiter applied to stored points.</param>
        /// <param name="arrayCapacity">Initial number of points.</param>
        internal PointArray(InteractionAreaLimiter interactionLimiter, int arrayCapacity)
        {
            this.interactionLimiter = interactionLimiter;
            // The new array holds arrayCapacity default points at (0,0). These do not go through
            // the limiter.
            points = new System.Drawing.Point[arrayCapacity];
        }
        
        /// <summary>
        /// Gets the length of the array.
        /// </summary>
        internal virtual int Length
        {
            get { return points.Length; }
        }

        /// <summary>
        /// Returns the value of element in the array by given index.
        /// </summary>
        /// <param name="index">Index number.</param>
        /// <returns>Value.</returns>
        internal virtual System.Drawing.Point this[int index]
        {
            get { return points[index]; }
            // The value is clamped by the limiter before it is stored, so reading it back may
            // return a different point.
            set { points[index] = interactionLimiter.Evaluate(value); }
        }

        /// <summary>
        /// Adds new element to array.
        /// </summary>
        /// <param name="point">Point to add.</param>
        internal virtual void Add(System.Drawing.Point point)
        {
            // Each Add copies the whole array, so adding n points one at a time costs O(n²)
            // copies.
            System.Drawing.Point[] tmp = new System.Drawing.Point[points.Length + 1];
            for (int i = 0; i < points.Length; i++)
            {
                tmp[i] = points[i];
            }
            point = interactionLimiter.Evaluate(point);
            tmp[points.Length] = point;
            points = tmp;
        }

        /// <summary>
        /// Removes last element from array.
        /// </summary>
        internal virtual void RemoveLast()
        {
            // The array never shrinks below one point. With one or zero points, this call does
            // nothing.
            if (points.Length > 1)
            {
                System.Drawing.Point[] tmp = new System.Drawing.Point[points.Length - 1];
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = points[i];
                }
                points = tmp;
            }
        }

        /// <summary>
        /// Truncates point array to the new point array by index.
        /// </summary>
        /// <param name="lastPoint">Last point index.</param>
        internal virtual void Truncate(int lastPoint)
        {
            if (points.Length > 1)
            {
                // The array becomes lastPoint+1 points long. A lastPoint beyond the end throws
                // IndexOutOfRangeException. With one or zero points, nothing changes.
                System.Drawing.Point[] tmp = new System.Drawing.Point[lastPoint + 1];
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = points[i];
                }
                points = tmp;
            }
        }

        /// <summary>
        /// Converts array of System.Drawing.Point to ImageGear.Point[].
        /// </summary>
        /// <returns>Converted array.</returns>
        internal ImageGear.Core.ImGearPoint[] ToImGearArray()
        {
            // The X and Y values are copied as they are, one to one, and the point order is kept.
            ImageGear.Core.ImGearPoint[] tmp = new ImageGear.Core.ImGearPoint[points.Length];
            int i = 0;
            foreach (System.Drawing.Point p in points)
                tmp[i++] = new ImageGear.Core.ImGearPoint(p.X, p.Y);
            return tmp;
        }
    }
}
