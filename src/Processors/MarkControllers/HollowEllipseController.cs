/*
 * Does the same work as its base class for hollow ellipse marks, overriding each member: the
 * HollowEllipse template replaces the Ellipse one, and the preview draws only an outline with a
 * pen in MarkColor instead of a filled shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class HollowEllipseController : EllipseController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            // Same inclusive box as the base class: (0,0) and (3,2) give a 4 by 3 ellipse.
            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            ImGearARTHollowEllipse ellipse = (ImGearARTHollowEllipse)createData.Annotator.Templates.HollowEllipse.Clone();
            ellipse.X = rectangle.Left;
            ellipse.Width = rectangle.Width;
            ellipse.Y = rectangle.Top;
            ellipse.Height = rectangle.Height;

            return ellipse;
        }

        /// <summary>
        /// Overriding keeps the filled base preview from being drawn; the outline shares the mark's
        /// bounding box.
        /// </summary>
        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            DrawHollowEllipse(previewData.Graphics, ToArray(points));
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            // The cast throws InvalidCastException unless the mark is an ImGearARTHollowEllipse.
            ImGearARTHollowEllipse annoEllipse = (ImGearARTHollowEllipse)mark;
            annoEllipse.X = newBounds.Left;
            annoEllipse.Y = newBounds.Top;
            annoEllipse.Width = newBounds.Width;
            annoEllipse.Height = newBounds.Height;
        }

        /// <summary>
        /// Internal static, so it can be called without a controller instance; the pen is disposed
        /// after each call, and only the first two points are read.
        /// </summary>
        internal static void DrawHollowEllipse(Graphics gr, ImGearPoint[] imageGearPoints)
        {
            Pen pen = new Pen(MarkColor);
            gr.DrawEllipse(pen, Math.Min(imageGearPoints[0].X, imageGearPoints[1].X), Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
                Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1, Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);

            pen.Dispose();
        }
    }
}
