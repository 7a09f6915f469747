/*
 * Builds and reshapes two-point arrow marks, reusing the inherited line behavior; it differs only
 * in cloning the annotator's Arrow template and writing StartPoint and EndPoint.
 */
using System.Collections.Generic;
using ImageGear.ART.Forms;
using ImageGear.Core;
using ImageGear.ART;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	class ArrowController : LineController
	{
		public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
		{
			ImGearARTArrow arrow = (ImGearARTArrow)mark;
			// PointId 0 moves the start and 1 moves the end; any other handle id is ignored.
			if (markControllerData.PointId == 0)
				arrow.StartPoint = point;
			if (markControllerData.PointId == 1)
				arrow.EndPoint = point;
		}

		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
            ImGearPoint[] pts = ToArray(points);
			ImGearARTArrow arrow = (ImGearARTArrow)createData.Annotator.Templates.Arrow.Clone();
			arrow.StartPoint = pts[0];
			arrow.EndPoint = pts[1];
			return arrow;
		}
	}
}
