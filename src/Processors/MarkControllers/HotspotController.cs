using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART.Forms;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    /// <summary>
    /// Controls the HotSpot mark.
    /// </summary>
    internal class HotspotController : ImGearARTFormsRectangleController
    {
        #region ImGearARTFormsMarkController Members

        /// <summary>
        /// Overridden base method to create 
        /// the Hotspot mark.
        /// </summary>
        /// <param name="points">The tracked points spanning the mark.</param>
        /// <param name="createData">The mark creation data.</param>
        /// <returns>The new Hotspot mark.</returns>
        /// <seealso cref="ImGearPoint"/>
        /// <seealso cref="ImGearARTFormsCreateMarkData"/>
        /// <seealso cref="ImGearARTFormsMarkController"/>
        /// <seealso cref="ImGearARTHotSpot"/>
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            // The tracked points are copied into an array so the first two can be indexed; fewer
            // than two points throws.
            ImGearPoint[] trackerPoints = ImGearARTFormsMarkController.ToArray(points);

            // Builds a rectangle from two opposite corners in either drag order. Width and height
            // are inclusive, so (2,8) and (6,3) give left 2, top 3, width 5, height 6.
            ImGearRectangle rect = new ImGearRectangle(Math.Min(trackerPoints[0].X, trackerPoints[1].X), Math.Min(trackerPoints[0].Y, trackerPoints[1].Y), Math.Abs(trackerPoints[1].X - trackerPoints[0].X) + 1, Math.Abs(trackerPoints[1].Y - trackerPoints[0].Y) + 1);
            // The clone takes on the annotator's default hotspot properties, and later edits leave
            // the shared template untouched.
            ImGearARTHotSpot spot = (ImGearARTHotSpot)createData.Annotator.Templates.HotSpot.Clone();
            spot.X = rect.Left;
            spot.Width = rect.Width;
            spot.Y = rect.Top;
            spot.Height = rect.Height;
            return spot;
        }

        /// <summary>
        /// Applies the new bounds directly, with no normalization or clamping.
        /// </summary>
        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTHotSpot spot = (ImGearARTHotSpot)mark;
            spot.X = newBounds.Left;
            spot.Y = newBounds.Top;
            spot.Width = newBounds.Width;
            spot.Height = newBounds.Height;
        }

        #endregion
    } // class HotspotController
} // namespace ImageGear.ART.Forms.Processors.MarkControllers
