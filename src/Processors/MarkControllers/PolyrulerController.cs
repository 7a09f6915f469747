/*
 * Controls the multi-segment ruler mark: it previews the drawn path, moves single vertices and
 * creates the finished mark. CreateMark builds a new ruler instead of cloning the template so that
 * it can pass the page's image resolution. It then copies selected style properties from the
 * template.
 */
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	using System.Collections.Generic;
	using System.Drawing;
	using ImageGear.Core;

	internal class PolyrulerController : ImGearARTFormsPolyController
	{
		#region IMarkController Members

		public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
		{
			var polyruler = (ImGearARTPolyRuler)mark;
			// Moves only the vertex chosen by PointId; the rest of the path stays where it is.
			polyruler.SetPoint(markControllerData.PointId, point);
		}

		public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
		{
			// The preview pen is disposed explicitly after drawing, because GDI+ pens hold
			// unmanaged resources.
			var pen = new Pen(MarkColor);
			var dataPoints = ImGearARTFormsMarkController.ToArray(points);
			var drawPoints = new Point[dataPoints.Length];
			var i = 0;
			foreach (var pt in dataPoints)
			{
				drawPoints[i++] = new Point(pt.X, pt.Y);
			}
			// Draws the converted points as a connected, open path that follows the drag.
			previewData.Graphics.DrawLines(pen, drawPoints);
			pen.Dispose();
		}

		public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			var dataPoints = ImGearARTFormsMarkController.ToArray(points);

			// Starts from a default resolution and copies the page image's resolution when a page
			// is loaded.
			var resolution = new ImGearResolution();
			//Negative and zero resolution values are not standardized and can cause unexpected results.
			//Negative values mean that the value is undefined
			//Fix for bug #37067:  In case the resolution is undefined, set it to 300dpi
			if (createData.Annotator.PageView.Page != null)
			{
				resolution = new ImGearResolution(createData.Annotator.PageView.Page.DIB.ImageResolution.XNumerator
												, createData.Annotator.PageView.Page.DIB.ImageResolution.XDenominator
												, createData.Annotator.PageView.Page.DIB.ImageResolution.YNumerator
												, createData.Annotator.PageView.Page.DIB.ImageResolution.YDenominator
												, createData.Annotator.PageView.Page.DIB.ImageResolution.Units
												);
			}
			// A resolution with both numerators zero is replaced by 300 by 300 dots per inch.
			if ((resolution.XNumerator == 0) && (resolution.YNumerator == 0))
			{
				resolution.XNumerator = 300;
				resolution.YNumerator = 300;
				resolution.XDenominator = resolution.YDenominator = 1;
				resolution.Units = ImGearResolutionUnits.INCHES;
			}
			// Fix for #63245 - Unclear conversion into inches
			// If the units are not absolute, they must be converted to inches because this is how we compute annotations
			if (resolution.Units == ImGearResolutionUnits.NO_ABS)
			{
				// For relative units, keeps the X:Y ratio while fixing Y at 300 dpi, e.g. X 2/1
				// and Y 1/1 give XNumerator 600000000 over 1000000, which is 600 dpi, and Y
				// 300000000 over 1000000, which is 300 dpi.
				resolution.XNumerator = (int)(300000000.0 * (((double)resolution.XNumerator) / ((double)resolution.XDenominator)) / (((double)resolution.YNumerator) / ((double)resolution.YDenominator)));
				resolution.XDenominator = 1000000;
				resolution.YNumerator = 300000000;
				resolution.YDenominator = 1000000;
				resolution.Units = ImGearResolutionUnits.INCHES;
			}
			var t = createData.Annotator.Templates.PolyRuler;
			// Only the properties copied below are taken from the template, so any other template
			// setting has no effect on new rulers.
			var mark = new ImGearARTPolyRuler (dataPoints, t.Color, resolution);
			mark.EndLineLength = t.EndLineLength;
			mark.FontDisablePPM = t.FontDisablePPM;
			mark.FontName = t.FontName;
			mark.FontSize = t.FontSize;
			mark.FontStyleART = t.FontStyleART;
			mark.Label = t.Label;
			mark.Opacity = t.Opacity;
			mark.Precision = t.Precision;
			mark.StartLineLength = t.StartLineLength;
			mark.Style = t.Style;
			mark.Visible = t.Visible;
			mark.Width = t.Width;

			return mark;
		}

		#endregion
	}
}
