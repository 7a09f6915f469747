/*
 * Creates and resizes pin-up text marks. CreateMark places a clone of the PinUp template on the
 * inclusive box of the first two points, and UpdateBounds copies a new rectangle onto an existing
 * ImGearARTPinUpText.
 */
using System;
using System.Collections.Generic;

using ImageGear.ART;
using ImageGear.ART.Forms;

using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	internal class PinUpTextController : TextBaseController
	{
		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			ImGearPoint[] pointArray = ToArray(points);

			// Example: (7,7) and (7,7) still yield a 1 by 1 mark because of the +1.
			ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
												Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

			ImGearARTPinUpText newPinUp = (ImGearARTPinUpText)createData.Annotator.Templates.PinUp.Clone();
			newPinUp.X = rectangle.Left;
			newPinUp.Width = rectangle.Width;
			newPinUp.Y = rectangle.Top;
			newPinUp.Height = rectangle.Height;
			return newPinUp;
		}

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
		{
			// The cast throws InvalidCastException for any other mark type.
			ImGearARTPinUpText annoPinup = (ImGearARTPinUpText)mark;
			annoPinup.X = newBounds.Left;
			annoPinup.Y = newBounds.Top;
			annoPinup.Width = newBounds.Width;
			annoPinup.Height = newBounds.Height;
		}
	}
}
