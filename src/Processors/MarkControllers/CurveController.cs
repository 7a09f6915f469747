/*
 * Creates, previews and reshapes curve marks from the points a user places. The preview converts
 * the points to System.Drawing points and lets GDI+ draw a cardinal spline through them.
 * CreateMark copies the annotator's Curve template and replaces its points with the captured ones.
 */
using System.Collections.Generic;
using System.Drawing;
using ImageGear.ART.Forms;
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Formats;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class CurveController : ImGearARTFormsPolyController
    {
        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            CurveController.DrawCurve(previewData.Graphics, ToArray(points));
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTCurve curve = (ImGearARTCurve)mark;
            // PointId indexes the point being dragged, so each control point moves on its own.
            curve.SetPoint(markControllerData.PointId, point);
        }

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pts = ToArray(points);
            ImGearARTCurve curve = (ImGearARTCurve)createData.Annotator.Templates.Curve.Clone();
            // Clears every point the template carries before adding the captured ones, so the new
            // curve keeps only the template's styling, not its shape.
            curve.RemovePoints(0, curve.Points.Length);
            foreach(ImGearPoint pt in pts)
                curve.AddPoint(pt);
            return curve;
        }

        private static void DrawCurve(Graphics gr, ImGearPoint[] points)
        {
            global::System.Drawing.Point[] pts = new global::System.Drawing.Point[points.Length];
            int i = 0;
            foreach (ImGearPoint point in points)
                pts[i++] = new global::System.Drawing.Point(point.X, point.Y);
            // Graphics.DrawCurve throws ArgumentException when given fewer than two points; the
            // Pen, a GDI+ resource, is disposed then too.
            using (Pen pen = new Pen(MarkColor))
                gr.DrawCurve(pen, pts);
        }
    }
}
