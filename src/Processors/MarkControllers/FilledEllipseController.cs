/*
 * Turns two drag corners into a filled-ellipse mark and lets bounds edits move or resize it; the
 * rest of its behavior comes from the ellipse base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImageGear.ART.Forms;
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Formats;
using System.Windows.Forms;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class FilledEllipseController : EllipseController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pts = ToArray(points);
            // Normalizes the corners and counts both edge pixels: corners (10,20) and (4,25) give
            // X 4, Y 20, Width 7 and Height 6. Only pts[0] and pts[1] are read.
            ImGearRectangle r = new ImGearRectangle(Math.Min(pts[0].X, pts[1].X), Math.Min(pts[0].Y, pts[1].Y), Math.Abs(pts[1].X - pts[0].X) + 1, Math.Abs(pts[1].Y - pts[0].Y) + 1);
            ImGearARTFilledEllipse filledEllipse = (ImGearARTFilledEllipse)createData.Annotator.Templates.FilledEllipse.Clone();
            filledEllipse.X = r.Left;
            filledEllipse.Width = r.Width;
            filledEllipse.Y = r.Top;
            filledEllipse.Height = r.Height;
            return filledEllipse;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTFilledEllipse filledEllipse = (ImGearARTFilledEllipse)mark;
            // New bounds are copied as given, without the +1 applied at creation.
            filledEllipse.X = newBounds.Left;
            filledEllipse.Y = newBounds.Top;
            filledEllipse.Width = newBounds.Width;
            filledEllipse.Height = newBounds.Height;
        }
    }
}
