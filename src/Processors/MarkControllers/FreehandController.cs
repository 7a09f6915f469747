/*
 * Produces free-line marks from a captured stroke of points and moves single points when the mark
 * is resized.
 */
using System.Collections.Generic;
using ImageGear.ART.Forms;
using ImageGear.ART;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class FreehandController : ImGearARTFormsPolyController
    {
        public override bool CanCreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pts = ToArray(points);
            // Fewer than two points, such as a plain click, create no mark.
            return (pts.Length >= 2);
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTFreeLine freeLine = (ImGearARTFreeLine)mark;
            freeLine.SetPoint(markControllerData.PointId, point);
        }

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pts = ToArray(points);
            ImGearPoint[] devicePoints = GetDevicePoints(createData.Annotator, pts);
            ImGearARTPolyline templ = (ImGearARTPolyline)createData.Annotator.Templates.Freehand.Clone();
            // A new FreeLine is built from the document points, taking only Color and Width from
            // the template. Whether it closes is judged on the device-space copy of the points.
            ImGearARTFreeLine freeLine = new ImGearARTFreeLine(pts, templ.Color, templ.Width, false, MustClosePolyMark(createData.Annotator, devicePoints));
            // Visibility is the one other template setting carried over.
            freeLine.Visible = templ.Visible;
            return freeLine;
        }
    }
}
