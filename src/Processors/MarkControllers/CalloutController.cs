namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ImageGear.Core;

	internal class CalloutController : TextBaseController
	{
		#region IMarkController Members

		public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
		{
			// PointId -1 is set by ManageCursor when no callout handle is under the mouse; then
			// the whole box resizes.
			if (markControllerData.PointId == -1) //if shrinking/ growing entire mark, call above
			{
				base.Resize(mark, point, markControllerData);
			}
			else //else, move callout
			{
				var callout = (ImGearARTTextCallout)mark;
				// The callout point is stored relative to the mark's top-left corner, so the
				// absolute mouse position is turned into an offset.
				callout.Callout.X = point.X - callout.X;
				callout.Callout.Y = point.Y - callout.Y;
			}
		}

		public override void ManageCursor(ImGearARTMark mark, ImGearPoint mousePoint, ImGearARTFormsMarkControllerData markControllerData)
		{
			var callout = (ImGearARTTextCallout)mark;
			// Runs first so a mark without a callout still gets the normal resize cursors and
			// PointId.
			base.ManageCursor(mark, mousePoint, markControllerData);//do normal set cursors; if there is no callout, then just grow/shrink entire mark
			if (callout.Callout != null)
			{
				// Tests the mouse against the callout tip, converted back from its offset to
				// absolute page coordinates.
				ImGearARTFormsMarkController.UpdateCursor(new ImGearPoint(callout.X + callout.Callout.X, callout.Y + callout.Callout.Y), mousePoint, markControllerData);
				if (markControllerData.Cursor == Cursors.Hand) //if one of the callout handles is selected
				{
					//we want index of callout handle to be 0; this allows us to know what to do in Resize call
					markControllerData.PointId = 0;
				}
				else //otherwise grow/shrink entire mark
				{
					markControllerData.PointId = -1;
				}
			}
			else //no callout: grow/shrink entire mark
				markControllerData.PointId = -1;
			// Runs again only when no callout handle is chosen, so the Hand cursor over it stays.
			if (markControllerData.PointId == -1)
				base.ManageCursor(mark, mousePoint, markControllerData);
		}

		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			var dataPoints = ImGearARTFormsMarkController.ToArray(points);
			// Same corner normalisation as the other rectangle marks: inclusive width and height
			// from two points in any order.
			var rect = new ImGearRectangle(Math.Min(dataPoints[0].X, dataPoints[1].X), Math.Min(dataPoints[0].Y, dataPoints[1].Y), (Math.Abs(dataPoints[1].X - dataPoints[0].X)) + 1, (Math.Abs(dataPoints[1].Y - dataPoints[0].Y)) + 1);
			// The template's callout is null, so a new mark starts with no tip and ManageCursor
			// skips the tip handle.
			var mark = (ImGearARTTextCallout)createData.Annotator.Templates.Callout.Clone();
			mark.X = rect.Left;
			mark.Width = rect.Width;
			mark.Y = rect.Top;
			mark.Height = rect.Height;
			return mark;
		}

		public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
		{
			var m = (ImGearARTTextCallout)mark;
			m.X = newBounds.Left;
			m.Y = newBounds.Top;
			m.Width = newBounds.Width;
			m.Height = newBounds.Height;
		}

		#endregion
	}
}
