/*
 * Handles hollow polygon marks drawn point by point: creation copies the collected points into a
 * cloned template, the preview draws them in the base class mark color, and resizing moves one
 * vertex.
 */
using System.Collections.Generic;
using System.Drawing;
using ImageGear.Core;
using ImageGear.ART.Forms;
using ImageGear.ART;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class HollowPolygonController : ImGearARTFormsPolyController
  {
    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      ImGearARTHollowPolygon hollowPolygon = (ImGearARTHollowPolygon)createData.Annotator.Templates.HollowPolygon.Clone();
      // Clears any points the template carries, so the mark holds exactly the drawn points in
      // drawing order.
      hollowPolygon.RemovePoints(0, hollowPolygon.Points.Length);
      foreach (ImGearPoint p in pointsArray)
        hollowPolygon.AddPoint(p);
      return hollowPolygon;
    }

    public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
    {
      DrawHollowPolygon(previewData.Graphics, ImGearARTFormsMarkController.ToArray(points));
    }

    public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
    {
      ImGearARTHollowPolygon hollowPolygon = (ImGearARTHollowPolygon)mark;
      // PointId selects the vertex being dragged; only that vertex moves.
      hollowPolygon.SetPoint(markControllerData.PointId, point);
    }

    internal static void DrawHollowPolygon(Graphics gr, ImGearPoint[] points)
    {
      Pen pen = new Pen(MarkColor);
      Point[] drawPoints = new Point[points.Length];
      int i = 0;
      foreach (ImGearPoint p in points)
        drawPoints[i++] = new Point(p.X, p.Y);
      // Two points are drawn as one segment; any other count goes to DrawPolygon as a closed
      // outline.
      if (drawPoints.Length == 2)
        gr.DrawLine(pen, drawPoints[0].X, drawPoints[0].Y, drawPoints[1].X, drawPoints[1].Y);
      else
        gr.DrawPolygon(pen, drawPoints);
      // The pen is created on each call and released here.
      pen.Dispose();
    }
  }
}
