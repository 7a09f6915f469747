/*
 * Creates and reshapes filled polygon marks. CreateMark clones the annotator's filled-polygon
 * template and swaps its vertices for the gathered points, in order. Resize moves only the single
 * vertex named by the controller data's PointId.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.Display;
using ImageGear.Display.Annotations.Forms;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class FilledPolygonController : PolygonController
    {
        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
        {
            ImGearARTFilledPolygon fp = (ImGearARTFilledPolygon)mark;

            fp.SetPoint(markControllerData.PointId, point);
        }

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] all_points = ImGearARTFormsMarkController.ToArray(points);

            ImGearARTFilledPolygon fp = (ImGearARTFilledPolygon)createData.Annotator.Templates.FilledPolygon.Clone();

            // Clears the template's own vertices so only the supplied points remain; an empty
            // sequence yields a polygon with no vertices.
            fp.RemovePoints(0, fp.Points.Length);
            foreach (ImGearPoint p in all_points)
                fp.AddPoint(p);

            return fp;
        }
    }
}
