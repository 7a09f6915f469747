/*
 * Creates image marks over a dragged rectangle and resizes them. CreateMark clones the Image
 * template, gives it the inclusive box of the first two points and sets its orientation from the
 * annotator's page; UpdateBounds copies new bounds onto an existing ImGearARTImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class ImageController : ImGearARTFormsRectangleController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            // Example: (8,3) and (2,3) give Left 2, Top 3, Width 7 and Height 1.
            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            ImGearARTImage image = (ImGearARTImage)createData.Annotator.Templates.Image.Clone();
            image.X = rectangle.Left;
            image.Width = rectangle.Width;
            image.Y = rectangle.Top;
            image.Height = rectangle.Height;
            // Orientation comes from GetHorizontalOrientation applied to the page orientation's
            // Value, so the annotator must have a Page when the mark is created.
            image.Orientation = GetHorizontalOrientation(createData.Annotator.Page.Orientation.Value);
            return image;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTImage annoImage = (ImGearARTImage)mark;
            annoImage.X = newBounds.Left;
            annoImage.Y = newBounds.Top;
            annoImage.Width = newBounds.Width;
            annoImage.Height = newBounds.Height;
        }
    }
}
