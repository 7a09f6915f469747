/*
 * Builds and repositions highlighter marks as axis-aligned rectangles. CreateMark takes the first
 * two gathered points as opposite corners and ignores any further points. It fills a clone of the
 * annotator's highlight template with the normalised box. UpdateBounds copies new bounds onto an
 * existing highlighter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Display.Annotations.Forms;
using ImageGear.ART;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class HighlighterController : ImGearARTFormsRectangleController
    {

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] all_points = ImGearARTFormsMarkController.ToArray(points);

            // The corners may arrive in any order, and the size counts both end pixels. For
            // example, (10,20) and (4,5) give left 4, top 5, width 7 and height 16.
            ImGearRectangle rectangle = new ImGearRectangle(System.Math.Min(all_points[0].X, all_points[1].X), System.Math.Min(all_points[0].Y, all_points[1].Y),
                System.Math.Abs(all_points[1].X - all_points[0].X) + 1, System.Math.Abs(all_points[1].Y - all_points[0].Y) + 1);

            ImGearARTHighlighter highlighter = (ImGearARTHighlighter)createData.Annotator.Templates.Highlight.Clone();

            highlighter.X = rectangle.Left;
            highlighter.Width = rectangle.Width;
            highlighter.Y = rectangle.Top;
            highlighter.Height = rectangle.Height;

            return highlighter;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTHighlighter h = (ImGearARTHighlighter)mark;
            // Bounds are copied unchanged here, without the one-pixel widening applied at
            // creation.
            h.X = newBounds.Left;
            h.Y = newBounds.Top;
            h.Width = newBounds.Width;
            h.Height = newBounds.Height;
        }
    }
}
