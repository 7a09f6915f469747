/*
 * Handles filled ellipse marks across one drawing gesture: DrawPreview paints a filled ellipse in
 * MarkColor while points are gathered, CreateMark turns the first two points into a clone of the
 * Ellipse template, and UpdateBounds later moves or resizes the mark. Preview and mark use the
 * same inclusive bounding box, so the shape shown while dragging matches the mark that is created.
 * HollowEllipseController derives from this class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class EllipseController : ImGearARTFormsRectangleController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            // Example: points (5,5) and (1,8) give Left 1, Top 5, Width 5 and Height 4.
            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            ImGearARTEllipse ellipse = (ImGearARTEllipse)createData.Annotator.Templates.Ellipse.Clone();
            ellipse.X = rectangle.Left;
            ellipse.Width = rectangle.Width;
            ellipse.Y = rectangle.Top;
            ellipse.Height = rectangle.Height;

            return ellipse;
        }

        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            DrawFilledEllipse(previewData.Graphics, ToArray(points));
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTEllipse annoEllipse = (ImGearARTEllipse)mark;
            annoEllipse.X = newBounds.Left;
            annoEllipse.Y = newBounds.Top;
            annoEllipse.Width = newBounds.Width;
            annoEllipse.Height = newBounds.Height;
        }

        /// <summary>
        /// Protected static so subclasses can reuse it; a brush is created per call and disposed
        /// right after filling. Only the first two points are read, so at least two are needed.
        /// </summary>
        protected static void DrawFilledEllipse(Graphics gr, ImGearPoint[] imageGearPoints)
        {
            SolidBrush brush = new SolidBrush(MarkColor);
            gr.FillEllipse(brush, Math.Min(imageGearPoints[0].X, imageGearPoints[1].X), Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
                Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1, Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
            brush.Dispose();
        }
    }
}
