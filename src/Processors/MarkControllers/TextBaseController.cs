/*
 * Draws the rectangle-shaped placeholders for text marks while they are being created. The preview
 * outlines the box spanned by the first two mouse points in the half-transparent gray mark color,
 * and a filled variant paints the box gray with a black border.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.Display;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	#region Base Mark Controllers
	internal abstract class TextBaseController : ImGearARTFormsRectangleController
	{
		#region ImGearARTFormsRectangleController members
		/// <summary>
		/// Point counting, cursor handling and resizing come from the rectangle controller, so only
		/// the preview drawing differs here.
		/// </summary>
		public override void DrawPreview(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsPreviewData previewData)
		{
			DrawHollowText(previewData.Graphics, ToArray(points));
		}
		#endregion

		#region Protected static methods
		protected static void DrawText(
			Graphics gr,
			ImGearPoint[] imageGearPoints)
		{ 
			SolidBrush br = new SolidBrush (Color.Gray);
			// The box includes both points: (10,5) and (4,8) give x 4, y 5, width 7, height 4.
			// With fewer than two points, the index into the array throws.
			gr.FillRectangle(
				br, 
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X), 
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y), 
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
			Pen pen = new Pen(Color.Black);
			gr.DrawRectangle(
				pen, 
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X), 
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y), 
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
			br.Dispose();
			pen.Dispose();
		}

		protected static void DrawHollowText(
			Graphics gr,
			ImGearPoint[] imageGearPoints)
		{ 
			// Only the outline is drawn, so the page under the box stays visible during the drag.
			Pen pen = new Pen(MarkColor);
			gr.DrawRectangle(
				pen, 
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X), 
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y), 
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
			pen.Dispose();
		}
		#endregion
	}
	#endregion
}
