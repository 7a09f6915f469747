/*
 * Builds polyline marks from the points collected during creation, and moves a single vertex when
 * the mark is resized.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ImageGear.ART.Forms.Processors;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class PolylineController : ImGearARTFormsPolyController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] imagePoints = ToArray(points);
            ImGearPoint[] devicePoints = GetDevicePoints(createData.Annotator, imagePoints);

            // Starts from a clone of the template polyline so the template's other settings carry
            // over, then removes its points before adding the collected image points.
            ImGearARTPolyline userPolyline = (ImGearARTPolyline)createData.Annotator.Templates.Polyline.Clone();
            userPolyline.RemovePoints(0, userPolyline.Points.Length);
            foreach (ImGearPoint point in imagePoints)
            {
                userPolyline.AddPoint(point);
            }
            // Closing is judged on the converted display points, so the threshold distance is
            // measured on screen rather than in image pixels.
            userPolyline.IsClosed = MustClosePolyMark(createData.Annotator, devicePoints);

            return userPolyline;
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTPolyline polyline = (ImGearARTPolyline)mark;

            // PointId is the vertex index that ManageCursor recorded while the cursor was over
            // that vertex.
            polyline.SetPoint(markControllerData.PointId, point);
        }
    }
} // END OF PolylineController.cs
