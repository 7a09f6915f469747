/*
 * Creates and edits polygon marks from every gathered point, not just two. CreateMark empties a
 * clone of the Polygon template and adds the gathered points in order, DrawPreview fills the shape
 * in MarkColor while points are still being added, and Resize moves the single vertex chosen by
 * PointId.
 */
using System.Collections.Generic;
using System.Drawing;

using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.ART.Forms.Processors;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	internal class PolygonController : ImGearARTFormsPolyController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointsArray = ToArray(points);
            ImGearARTPolygon polygon = (ImGearARTPolygon)createData.Annotator.Templates.Polygon.Clone();
			// Removing from index 0 for the full length empties the clone, so template vertices
			// are not mixed with the user's points.
			polygon.RemovePoints(0, polygon.Points.Length);
			foreach (ImGearPoint point in pointsArray)
			{
				polygon.AddPoint(point);
			}
			return polygon;
		}

        public override void DrawPreview(IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            DrawFilledPolygon(previewData.Graphics, ToArray(points));
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTPolygon polygon = (ImGearARTPolygon)mark;
			// PointId is used directly as the vertex index to replace.
			polygon.SetPoint(markControllerData.PointId, point);
		}


        /// <summary>
        /// Draws a filled polygon.
        /// </summary>
        /// <param name="gr">Graphics object.</param>
        /// <param name="points">Coordinates of the polygon.</param>
        internal static void DrawFilledPolygon(Graphics gr, ImGearPoint[] points)
        {
            // convert coordinates to array of System.Drawing.Points
            Point[] gdiPoints = new Point[points.Length];
            int i = 0;
            foreach (ImGearPoint imageGearPoint in points)
                gdiPoints[i++] = new Point(imageGearPoint.X, imageGearPoint.Y);
            // draw a line if there are only 2 points in array
            if (gdiPoints.Length == 2)
            {
                // Two points enclose no area, so a line is drawn instead to keep the first edge
                // visible during the preview.
                Pen penGrayPolyline = new Pen(MarkColor);
                gr.DrawLine(penGrayPolyline, gdiPoints[0].X, gdiPoints[0].Y, gdiPoints[1].X, gdiPoints[1].Y);
                penGrayPolyline.Dispose();
            }
            else
            {
                // draw a filled polygon
                SolidBrush brush = new SolidBrush(MarkColor);
                // With three or more points the shape is filled; the brush is disposed after each
                // call.
                gr.FillPolygon(brush, gdiPoints);
                brush.Dispose();
            }
        }
    }
}
