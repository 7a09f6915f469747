/*
 * Creates, resizes and hit-tests text marks that may carry a callout point. ManageCursor works out
 * what the mouse is over and records it in PointId of the shared controller data. Resize then
 * reads PointId to either resize the box through the base controller or move the callout. The
 * callout is kept as an offset from the mark's top-left corner, so moving the box carries it
 * along.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART.Forms;
using System.Windows.Forms ;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    /// <summary>
    /// Controls the Text mark.
    /// </summary>
    /// <remarks>
    /// Gives the <see cref="ImGearARTText.Callout"/> point special processing.
    /// </remarks>
    internal class TextController : TextBaseController
    {
        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            // The preview is drawn straight from the tracked points on the preview graphics.
            DrawText(previewData.Graphics, ImGearARTFormsMarkController.ToArray(points));
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            // PointId 0, set by ManageCursor, means the callout was grabbed; -1 means the box
            // itself.
            if(markControllerData.PointId == -1)
                base.Resize(mark, point, markControllerData);
            else
            {
                ImGearARTText text = (ImGearARTText)mark;
                // Stores the callout relative to the mark, so a drag to (50,40) on a mark at
                // (30,10) gives an offset of (20,30).
                text.Callout.X = point.X - text.X;
                text.Callout.Y = point.Y - text.Y;
            }
        }

        public override void ManageCursor(ImGearARTMark mark, ImGearPoint mousePoint, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTText text = (ImGearARTText)mark;
            base.ManageCursor(mark, mousePoint, markControllerData);
            if(text.Callout != null)
            {
                // The offset is turned back into page space before comparing with the mouse, and a
                // Hand cursor from this check marks a hit on the callout.
                ImGearARTFormsMarkController.UpdateCursor(new ImGearPoint(text.X + text.Callout.X, text.Y + text.Callout.Y), mousePoint, markControllerData);
                if(markControllerData.Cursor == Cursors.Hand)
                    markControllerData.PointId = 0;
                else
                    markControllerData.PointId = -1;
            }
            else
                markControllerData.PointId = -1;
            // The base is called again only when the callout point is not grabbed, so the Hand
            // cursor over the point stays.
            if(markControllerData.PointId == -1)
                base.ManageCursor(mark, mousePoint, markControllerData);
        }

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] trackerPoints = ImGearARTFormsMarkController.ToArray(points);
            ImGearRectangle rect = new ImGearRectangle(Math.Min(trackerPoints[0].X, trackerPoints[1].X), Math.Min(trackerPoints[0].Y, trackerPoints[1].Y), Math.Abs(trackerPoints[1].X - trackerPoints[0].X) + 1, Math.Abs(trackerPoints[1].Y - trackerPoints[0].Y) + 1);
            ImGearARTText text = (ImGearARTText)createData.Annotator.Templates.Text.Clone();
            text.X = rect.Left;
            text.Width = rect.Width;
            text.Y = rect.Top;
            text.Height = rect.Height;
            // Text orientation follows the page orientation, mapped through the rectangle
            // controller's helper.
            text.Orientation = ImGearARTFormsRectangleController.GetHorizontalOrientation(createData.Annotator.Page.Orientation.Value);
            return text;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            // Only the box changes and the callout offset stays, so the callout keeps its place
            // relative to the new corner.
            ImGearARTText text = (ImGearARTText)mark;
            text.X = newBounds.Left;
            text.Y = newBounds.Top;
            text.Width = newBounds.Width;
            text.Height = newBounds.Height;
        }
    } // class TextController
} // namespace ImageGear.ART.Forms.Processors.MarkControllers
