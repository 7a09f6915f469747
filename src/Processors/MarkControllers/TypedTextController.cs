/*
 * Creates and resizes typed text marks by cloning the annotator's typed text template and applying
 * the rectangle dragged out by the user.
 */
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	using System;
	using System.Collections.Generic;
	using ImageGear.Core;

	internal class TypedTextController : TextBaseController
	{
		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			var dataPoints = ImGearARTFormsMarkController.ToArray(points);
			var rect = new ImGearRectangle(Math.Min(dataPoints[0].X, dataPoints[1].X), Math.Min(dataPoints[0].Y, dataPoints[1].Y), (Math.Abs(dataPoints[1].X - dataPoints[0].X)) + 1, (Math.Abs(dataPoints[1].Y - dataPoints[0].Y)) + 1);
			// The cloned mark keeps the template's color and font; only its position and size are
			// replaced.
			var mark = (ImGearARTTypedText)createData.Annotator.Templates.TypedText.Clone();
			mark.X = rect.Left;
			mark.Width = rect.Width;
			mark.Y = rect.Top;
			mark.Height = rect.Height;
			return mark;
		}

		/// <summary>
		/// Applies new bounds to a typed text mark; the cast requires that type.
		/// </summary>
		public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
		{
			var m = (ImGearARTTypedText)mark;
			m.X = newBounds.Left;
			m.Y = newBounds.Top;
			m.Width = newBounds.Width;
			m.Height = newBounds.Height;
		}
	}
}
