/*
 * Builds and resizes redaction marks from a dragged rectangle. CreateMark turns the first two
 * tracked points into an inclusive box and places a clone of the annotator's Redaction template
 * there. UpdateBounds later copies a new box onto an existing redaction.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART.Forms;
using System.Windows.Forms;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    /// <summary>
    /// Controls the Redaction mark.
    /// </summary>
    internal class RedactionController: ImGearARTFormsRectangleController
    {
        #region ImGearARTFormsMarkController Members

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] trackerPoints = ImGearARTFormsMarkController.ToArray(points);
            // Corners may come in any order: Min picks the top-left and the +1 counts both edge
            // pixels, so (10,20) and (4,25) give Left 4, Top 20, Width 7, Height 6.
            ImGearRectangle rect = new ImGearRectangle(Math.Min(trackerPoints[0].X, trackerPoints[1].X), Math.Min(trackerPoints[0].Y, trackerPoints[1].Y), Math.Abs(trackerPoints[1].X - trackerPoints[0].X) + 1, Math.Abs(trackerPoints[1].Y - trackerPoints[0].Y) + 1);
            ImGearARTRedaction mark = (ImGearARTRedaction)createData.Annotator.Templates.Redaction.Clone();
            mark.X = rect.Left;
            mark.Width = rect.Width;
            mark.Y = rect.Top;
            mark.Height = rect.Height;
            return mark;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            // The cast throws if the mark passed in is not a redaction.
            ImGearARTRedaction redaction = (ImGearARTRedaction)mark;
            redaction.X = newBounds.Left;
            redaction.Y = newBounds.Top;
            redaction.Width = newBounds.Width;
            redaction.Height = newBounds.Height;
        }

        #endregion
    } // class RedactionController
} // namespace ImageGear.ART.Forms.Processors.MarkControllers
