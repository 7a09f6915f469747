/*
 * Creates and edits straight line marks. CanCreateMark admits a mark once at least two points are
 * gathered, CreateMark copies the first two onto a clone of the Line template, and Resize moves
 * the one end chosen by PointId.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.ART.Forms.Processors;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	internal class LineController : ImGearARTFormsPolyController
	{
		public override ImGearARTMark CreateMark(IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			ImGearPoint[] pointsArray = ToArray(points);
			ImGearARTLine line = (ImGearARTLine)createData.Annotator.Templates.Line.Clone();
			line.StartPoint = pointsArray[0];
            line.EndPoint = pointsArray[1];
            return line;
		}

        public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
		{
			ImGearARTLine line = (ImGearARTLine)mark;
			// PointId 0 moves the start point and 1 the end point; any other id leaves the line
			// unchanged.
			if (markControllerData.PointId == 0)
			{
				line.StartPoint = point;
			}
			if (markControllerData.PointId == 1)
			{
				line.EndPoint = point;
			}
		}

        public override bool CanCreateMark(IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointsArray = ToArray(points);
            // GetLength(0) is the array length, so a single point gives false and CreateMark is
            // never reached with fewer than two.
            if (pointsArray.GetLength(0) >= 2)
            {
                return true;
            }
            return false;
        }

	}
}
