/*
 * Creates and resizes hollow rectangle marks. The preview is drawn with the base controller's
 * hollow-rectangle routine, and new marks are clones of the annotator's hollow rectangle template
 * with the dragged bounds applied.
 */
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	using System;
	using System.Collections.Generic;
	using ImageGear.Core;

	internal class HollowRectangleController : ImGearARTFormsRectangleController
	{
		#region IMarkController Members

		public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
		{
			ImGearARTFormsRectangleController.DrawHollowRectangle(previewData.Graphics, points);
		}

		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			var dataPoints = ImGearARTFormsMarkController.ToArray(points);
			// Normalizes the two drag points into an inclusive rectangle, e.g. (10,20) and (4,25)
			// give left 4, top 20, width 7, height 6; the +1 makes a click without dragging
			// produce a 1 by 1 mark.
			var rect = new ImGearRectangle(Math.Min(dataPoints[0].X, dataPoints[1].X), Math.Min(dataPoints[0].Y, dataPoints[1].Y), (Math.Abs(dataPoints[1].X - dataPoints[0].X)) + 1, (Math.Abs(dataPoints[1].Y - dataPoints[0].Y)) + 1);
			var mark = (ImGearARTHollowRectangle)createData.Annotator.Templates.HollowRectangle.Clone();
			mark.X = rect.Left;
			mark.Width = rect.Width;
			mark.Y = rect.Top;
			mark.Height = rect.Height;
			return mark;
		}

		/// <summary>
		/// Copies all four bounds onto the mark; the cast requires a hollow rectangle.
		/// </summary>
		public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
		{
			var m = (ImGearARTHollowRectangle)mark;
			m.X = newBounds.Left;
			m.Y = newBounds.Top;
			m.Width = newBounds.Width;
			m.Height = newBounds.Height;
		}
		#endregion
	}
}
