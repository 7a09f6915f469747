using System.Drawing;
using ImageGear.Core;
using ImageGear.Display;

namespace ImageGear.ART.Forms.Processors.Helpers
{
    /// <summary>
    /// Helper class that limits marks' coordinates by area image if interaction area is "Image".
    /// </summary>
    internal class InteractionAreaLimiter
    {
        ImGearARTProcessor artProcessor;

        /// <summary>
        /// Initializes the members of the class InteractionAreaLimiter.
        /// </summary>
        /// <param name="processor">ART Processor.</param>
        internal InteractionAreaLimiter(ImGearARTProcessor processor)
        {
            artProcessor = processor;
        }

        // Converts physical point to point with coordinates in data image area if interaction area is set to "image".
        internal IImGearPoint Evaluate(IImGearPoint point)
        {
            // The result is a copy, so the caller's point is never changed.
            IImGearPoint p = new ImGearPoint(point);

            if (artProcessor.InteractionArea == ImGearARTInteractionArea.Image)
            {
                int width = artProcessor.PageView.Display.Page.DIB.Width;
                int height = artProcessor.PageView.Display.Page.DIB.Height;

                if (point.X > width)
                    p.X = width;

                if (point.Y > height)
                    p.Y = height;

                if (point.X < 0)
                    p.X = 0;

                if (point.Y < 0)
                    p.Y = 0;
            }

            return p;
        }

        // Converts physical point to point with coordinates in data image area if interaction area is set to "image".
        // Returned value contains difference in physical and limited coordinates in dx and dy parameters.
        internal void Evaluate(IImGearRectangle rect, ref int dx, ref int dy)
        {
            if (rect == null)
                return;

            if (artProcessor.InteractionArea == ImGearARTInteractionArea.Image)
            {
                int left = rect.Left;
                int top = rect.Top;
                int right = rect.Right;
                int bottom = rect.Bottom;

                //dx, dy is the new coordinates less the old coordinates;
                //so if you set dx, dy to 0 - it equals to not changing values of rect
                rect.Offset(dx, dy);

                IImGearRectangle resultRect = this.Evaluate(rect);

                // For a positive delta the trailing edge (right or bottom) sets the new delta;
                // otherwise the leading edge does. The result is the clamped edge minus the
                // original edge.
                dx = dx > 0 ? resultRect.Right - right : resultRect.Left - left;
                dy = dy > 0 ? resultRect.Bottom - bottom : resultRect.Top - top;
            }
        }

        // Converts physical rectangle to rectangle with coodinates in data image area if interaction area is set to "image".
        internal IImGearRectangle Evaluate(IImGearRectangle rect)
        {
            // The corners are clamped separately, so a rectangle partly outside the image shrinks
            // rather than shifts.
            IImGearPoint lt = Evaluate(new ImGearPoint(rect.Left, rect.Top));
            IImGearPoint rb = Evaluate(new ImGearPoint(rect.Right, rect.Bottom));

            return new ImGearRectangle(lt, rb);
        }

        // Converts physical point to point with coordinates in data image area if interaction area is set to "image".
        internal System.Drawing.Point Evaluate(System.Drawing.Point point)
        {
            if (artProcessor.InteractionArea == ImGearARTInteractionArea.Image)
            {
                ImGearPoint[] all_points = new ImGearPoint[] { new ImGearPoint(point.X, point.Y) };
                // Graphics coordinates are mapped to image space, clamped, and then mapped back,
                // so the result stays in graphics coordinates.
                artProcessor.Page.ConvertCoordinates(artProcessor.PageView, artProcessor.PageView.Display, artProcessor.Graphics, ImGearCoordConvModes.ImGear_COORDCONVMODE_GRAPHICSTOIMAGE, all_points);
                all_points[0] = (ImGearPoint)Evaluate(all_points[0]);
                artProcessor.Page.ConvertCoordinates(artProcessor.PageView, artProcessor.PageView.Display, artProcessor.Graphics, ImGearCoordConvModes.ImGear_COORDCONVMODE_IMAGETOGRAPHICS, all_points);

                return new Point(all_points[0].X, all_points[0].Y);
            }
            
            return point;
        }

        // Returns if point is out of interaction area or not.
        internal bool IsPointOutOfArea(System.Drawing.Point point)
        {
            if (artProcessor.InteractionArea == ImGearARTInteractionArea.Image)
            {
                int width = artProcessor.PageView.Display.Page.DIB.Width;
                int height = artProcessor.PageView.Display.Page.DIB.Height;

                ImGearPoint[] all_points = new ImGearPoint[] { new ImGearPoint(point.X, point.Y) };
                artProcessor.Page.ConvertCoordinates(artProcessor.PageView, artProcessor.PageView.Display, artProcessor.Graphics, ImGearCoordConvModes.ImGear_COORDCONVMODE_GRAPHICSTOIMAGE, all_points);

                // Points on the image edge, such as X equal to width, count as inside.
                return !((all_points[0].X >= 0) && (all_points[0].Y >= 0) && (all_points[0].X <= width) && (all_points[0].Y <= height));
            }                

            return false;
        }
    }
}
