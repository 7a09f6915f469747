/*
 * Creates a single-point mark from a click, leaving preview, cursor handling and resizing as empty
 * overrides.
 */
using System.Collections.Generic;
using ImageGear.ART.Forms;
using ImageGear.ART;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class PointController : ImGearARTFormsMarkController
    {
        public override bool CanCreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            // Accepts any point list, including an empty one, while CreateMark reads pts[0] and so
            // needs at least one point.
            return true;
        }

        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
        }

        public override void ManageCursor(ImGearARTMark mark, ImGearPoint mousePoint, ImGearARTFormsMarkControllerData markControllerData)
        {
            // nothing to manage
        }

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            // nothing to do
        }

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pts = ToArray(points);
            ImGearARTPoint pointMark = (ImGearARTPoint)createData.Annotator.Templates.Point.Clone();
            // Only the first point is used; any further points are ignored, and the cloned
            // template supplies the remaining properties.
            pointMark.X = pts[0].X;
            pointMark.Y = pts[0].Y;
            return pointMark;
        }
    }
}
