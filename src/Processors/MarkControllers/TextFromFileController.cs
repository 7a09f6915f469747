/*
 * Creates and resizes text-from-file marks, using the dragged box as the position and size of a
 * copy of the annotator's text-from-file template.
 */
using System;
using ImageGear.Core;
using System.Collections.Generic;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	internal class TextFromFileController : TextBaseController 
	{
		#region Constructor
		public TextFromFileController()
		{ }
		#endregion

		#region ImGearARTFormsRectangleController members
		public override ImGearARTMark CreateMark(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsCreateMarkData createData)
		{ // Copy points into an array
			// Only the first two points are read, and the +1 makes the box include both end
			// points.
			ImGearPoint[] imageGearPoints = ToArray(points);
			// Create a new ImageGear rectangle
			ImGearRectangle bounds = new ImGearRectangle(
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X)  + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
				
			// Create new ImGearARTTextFromFile object
			ImGearARTTextFromFile textFromFile 
				= (ImGearARTTextFromFile)createData.Annotator.Templates.TextFromFile.Clone();
			// The mark starts from the annotator's template, so its other settings come from there
			// and only its placement is set here.
			textFromFile.X = bounds.Left;
			textFromFile.Width = bounds.Width;
			textFromFile.Y = bounds.Top;
			textFromFile.Height = bounds.Height;
			
			return textFromFile;
		}

		public override void UpdateBounds(
			ImGearARTMark mark,
			IImGearRectangle newBounds)
		{
			// The base Resize and PostResize call this method, and a mark of any other type makes
			// this cast throw.
			ImGearARTTextFromFile textFromFile
				= (ImGearARTTextFromFile)mark;
			textFromFile.X = newBounds.Left;
			textFromFile.Y = newBounds.Top;
			textFromFile.Width = newBounds.Width;
			textFromFile.Height = newBounds.Height;
		}
		#endregion
	}
}
