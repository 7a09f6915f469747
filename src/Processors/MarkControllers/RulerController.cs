/*
 * Creates ruler marks, which need a real-world resolution to measure with. CreateMark takes the
 * resolution of the page shown in the annotator's PageView, replaces a zero or unit-less value
 * with one in inches, builds a new ruler from the first two points and copies the remaining
 * settings from the Ruler template one by one. Resize moves the start or end point selected by
 * PointId, as LineController does for lines.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.ART.Forms.Processors;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	internal class RulerController : LineController
	{
		public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
		{
			ImGearARTRuler ruler = (ImGearARTRuler)mark;
			// PointId 0 sets StartPoint, 1 sets EndPoint, and other ids change nothing.
			if (markControllerData.PointId == 0)
			{
				ruler.StartPoint = point;
			}
			if (markControllerData.PointId == 1)
			{
				ruler.EndPoint = point;
			}
		}

        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
		{
			ImGearPoint[] pointsArray = ToArray(points);

			ImGearResolution imageGearResolution;
			imageGearResolution = new ImGearResolution();

			// Without a page the parameterless resolution is kept and then handled by the checks
			// below.
			if (createData.Annotator.PageView.Page != null)
			{
				imageGearResolution = new ImGearResolution(
					createData.Annotator.PageView.Page.DIB.ImageResolution.XNumerator,
					createData.Annotator.PageView.Page.DIB.ImageResolution.XDenominator,
					createData.Annotator.PageView.Page.DIB.ImageResolution.YNumerator,
					createData.Annotator.PageView.Page.DIB.ImageResolution.YDenominator,
					createData.Annotator.PageView.Page.DIB.ImageResolution.Units
					);
			}

			// we don't want an imageGearResolution of 0
			if (imageGearResolution.XNumerator == 0 && imageGearResolution.YNumerator == 0)
			{
				// Used only when both numerators are zero: 300 per inch in each direction.
				imageGearResolution.XNumerator = 300; imageGearResolution.YNumerator = 300;
				imageGearResolution.XDenominator = 1; imageGearResolution.YDenominator = 1;
				imageGearResolution.Units = ImGearResolutionUnits.INCHES;
			}

			// also we don't want unknown as a resolutionUnit
			if (imageGearResolution.Units == ImGearResolutionUnits.NO_ABS)
			{
				// get aspect ratio
				imageGearResolution.XNumerator = (int)(3e8 * ((double)imageGearResolution.XNumerator / (double)imageGearResolution.XDenominator) / ((double)imageGearResolution.YNumerator / (double)imageGearResolution.YDenominator));
				// The X numerator above holds 3e8 times the X to Y ratio, so with these
				// denominators Y becomes 300 per inch and X 300 times that ratio; X 2/1 and Y 1/1
				// give 600000000/1000000, that is 600 per inch in X.
				imageGearResolution.XDenominator = 1000000;
				imageGearResolution.YNumerator = 300000000;
				imageGearResolution.YDenominator = 1000000;
				imageGearResolution.Units = ImGearResolutionUnits.INCHES;
			}
            ImGearARTRuler templateRuler = createData.Annotator.Templates.Ruler;
            // The ruler is built from its constructor with the first two points, the template
            // color and the chosen resolution; other template settings are carried over only
            // through the assignments below, so a template property not listed there is not
            // copied.
            ImGearARTRuler graphicRuler =
                new ImGearARTRuler(pointsArray[0], pointsArray[1], templateRuler.Color, imageGearResolution);

            graphicRuler.EndLineLength = templateRuler.EndLineLength;
            graphicRuler.FontDisablePPM = templateRuler.FontDisablePPM;
            graphicRuler.FontName = templateRuler.FontName;
            graphicRuler.FontSize = templateRuler.FontSize;
            graphicRuler.FontStyleART = templateRuler.FontStyleART;
            graphicRuler.Label = templateRuler.Label;
            graphicRuler.Opacity = templateRuler.Opacity;
            graphicRuler.Precision = templateRuler.Precision;
            graphicRuler.StartLineLength = templateRuler.StartLineLength;
            graphicRuler.Style = templateRuler.Style;
            graphicRuler.Visible = templateRuler.Visible;
            graphicRuler.Width = templateRuler.Width;
            return graphicRuler;
		}
	}
}
