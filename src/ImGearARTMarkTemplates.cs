/*
 * Builds one default, unplaced instance of each annotation mark type and exposes them as settable
 * properties that serve as the starting point for new marks. The constructor creates every mark
 * from one shared empty rectangle or one shared two-element point array, plus common opacity, pen
 * width and font values, so the templates differ mainly in their own colors and settings. The
 * hollow rectangle and typed text controllers clone their template and overwrite only position and
 * size, so every other setting here carries into each new mark. The polyruler controller instead
 * copies selected properties from its template. Replacing a property changes the defaults for
 * marks created after that.
 */
namespace ImageGear.ART.Forms
{
	using System;
	using ImageGear.Core;

	public class ImGearARTMarkTemplates
	{
		#region MarkTemplates

		public ImGearARTMarkTemplates()
		{
			// Shared opacity passed to every template constructor that accepts one, so changing it
			// here changes all of them together.
			int alpha = 127;
            // Shared pen width for the outlined shape, line, curve, point and freehand templates.
            int penWidth = 1;

			// Font settings shared by the text, note, callout, stamp, typed text and
			// text-from-file templates; rich text and encryption take no font here.
			string fontName = "Arial";
			float fontSize = 11.25f;
			ImGearARTFontStyles fsValue = ImGearARTFontStyles.Regular;
			// Empty rectangle reused as the initial bounds of every rectangular template; a
			// controller that clones a template overwrites X, Y, Width and Height on the copy.
			var rect = new ImGearRectangle();
			// Two default points shared by all point-based templates; the ruler and protractor
			// read pts[0] and pts[1] directly, and the point mark reads the last element, so the
			// array must keep at least two elements.
			var pts = new ImGearPoint[2];
			/* Text  */
			var textFBack = new ImGearRGBQuad(255, 255, 0); var textBorder = new ImGearRGBQuad(0, 0, 0);
			// This text color, together with the fill and border above, is also passed to the note
			// and rich text templates, so editing these values changes several templates at once.
			var textColor = new ImGearRGBQuad(0, 0, 0);
			Text = new ImGearARTText(rect, "",
				textColor
                , ImGearARTTextType.Fixed, -1, textFBack, new ImGearARTBorder(textBorder, 1, ImGearARTPenStyle.SolidPen), false,
				alpha, fontName, fontSize, fsValue,
				null, null
			);

			/* PinUpText */
			PinUp = new ImGearARTPinUpText(rect, "Pin Label",
				textColor);

			/* Note */
			Note = new ImGearARTNote(rect, string.Empty,
				textColor,
				textFBack,
				fontName, fontSize, fsValue);

			// TextCallout
			Callout = new ImGearARTTextCallout (rect, string.Empty,
				textColor,
				fontName, fontSize, fsValue, (ImGearARTCallout)null);

			/* Text time */
			Stamp = new ImGearARTTextStamp(rect, System.DateTime.Now.ToString(),
				textColor,
				fontName, fontSize, fsValue);

			/* TypeText characters*/
			TypedText = new ImGearARTTypedText(rect, string.Empty,
				textColor, fontName, fontSize, fsValue);

			/* text from file */
			TextFromFile = new ImGearARTTextFromFile(rect, "Text From File",
				textColor, fontName, fontSize, fsValue);

			/*  RtfText  */
			RichText = new ImGearARTRichText(rect, string.Empty,
				textFBack, new ImGearARTBorder(textBorder, 1, ImGearARTPenStyle.SolidPen), alpha);

			// TextToAsciiChar
			Encryption = new ImGearARTEncryption (rect, "PASSWORD");

			#endregion
			#region MarkTemplates

			/* RectangleOriginal */
			var recFback = new ImGearRGBQuad(255, 0, 0);
			var recBorder = new ImGearRGBQuad(0, 0, 0);
			// The rectangle, filled rectangle and hollow rectangle templates take their fill and
			// border from the same two values, so the three variants start out matching.
			Rectangle = new ImGearARTRectangle(rect, recFback,
				recBorder,
				ImGearARTPenStyle.SolidPen, penWidth, alpha);

			FilledRectangle = new ImGearARTFilledRectangle(rect,
									recFback);

			HollowRectangle = new ImGearARTHollowRectangle(rect,
									recBorder, 2, false);

			/*HighlightRectangle Highlight */
			var hrFBack = new ImGearRGBQuad(255, 255, 0);
			Highlight = new ImGearARTHighlighter(rect, hrFBack);

			/* BlackoutRectangle Redaction */
			var redFback = new ImGearRGBQuad(0, 0, 0);
			Redaction = new ImGearARTRedaction(rect, redFback);
			/* Button */
			Button = new ImGearARTButton(rect, "Button");

			// SoundNote
			Audio = new ImGearARTAudio (rect, string.Empty)
				;

			/* HotSpot */
			var hsFback = new ImGearRGBQuad(255, 0, 0);
			// The hot spot gets its own fill value but shares the common opacity.
			HotSpot = new ImGearARTHotSpot(rect,
						hsFback,
						alpha);

			/* EllipseOriginal */
			var ellFback = new ImGearRGBQuad(255, 255, 0);
			var ellBorder = new ImGearRGBQuad(0, 0, 0);
			// As with the rectangles, the ellipse and its filled and hollow variants share one
			// fill and one border value.
			Ellipse = new ImGearARTEllipse(rect, ellFback,
				ellBorder,
				ImGearARTPenStyle.SolidPen, penWidth, alpha);

			FilledEllipse = new ImGearARTFilledEllipse(rect,
								ellFback);

			HollowEllipse = new ImGearARTHollowEllipse(rect,
									ellBorder, 2, false);

			/* LineOriginal */
			var linColor = new ImGearRGBQuad(255, 0, 255);
			// Line and arrow both start from two default endpoints and the same color; the arrow
			// takes no pen style or opacity argument.
			Line = new ImGearARTLine(new ImGearPoint(), new ImGearPoint(),
				linColor,
				ImGearARTPenStyle.SolidPen, penWidth, alpha);

			/* ArrowOriginal */
            Arrow = new ImGearARTArrow(new ImGearPoint(), new ImGearPoint(),
				linColor,
				penWidth, false);

			/* PolygonOriginal */
			var polFback = new ImGearRGBQuad(0, 0, 255);
			var polBorder = new ImGearRGBQuad(0, 0, 0);
			// Polygon and its filled and hollow variants are all built on the shared pts array,
			// with one fill and one border value between them.
			Polygon = new ImGearARTPolygon(pts,
				polFback,
				polBorder,
				ImGearARTPenStyle.SolidPen, penWidth, alpha);

			FilledPolygon = new ImGearARTFilledPolygon(pts,
									polFback);

			HollowPolygon = new ImGearARTHollowPolygon(pts,
									polBorder, 2, false);

			/* PolyLineOriginal */
			var pltColor = new ImGearRGBQuad(0, 255, 0);
			Polyline = new ImGearARTPolyline(pts,
				pltColor,
				ImGearARTPenStyle.SolidPen, penWidth, alpha, false);

			/* PolyRulerOriginal */
			var polyRulerColor = new ImGearRGBQuad(255, 255, 0);
			PolyRuler = new ImGearARTPolyRuler(pts, polyRulerColor);

			/* BezierOriginal */
			var bezColor = new ImGearRGBQuad(255, 255, 255);
			Curve = new ImGearARTCurve(pts,
				bezColor,
				ImGearARTPenStyle.SolidPen, penWidth, 0.6f, alpha);

			/* PointOriginal */
			var ptColor = new ImGearRGBQuad(128, 0, 0);
			// Uses pts[pts.Length - 1], the last shared point, as the point mark's position; with
			// two elements this is pts[1].
			Point = new ImGearARTPoint(pts[pts.Length - 1],
				ptColor,
				penWidth, alpha);

			/* Freehand */
			var fhColor = new ImGearRGBQuad(0, 255, 255);
            // Freehand is built the same way as Polyline and has the same mark type, differing
            // only in color.
            Freehand = new ImGearARTPolyline(pts, fhColor,
				ImGearARTPenStyle.SolidPen, penWidth, alpha, false);

			/* ImageOriginal Image */
			Image = new ImGearARTImage(rect);

            // ImageEmbedded
			ImageEmbedded = new ImGearARTImageEmb (rect)
										 ;

			// ImageReference
			ImageReference = new ImGearARTImageRef (rect);

            /* RulerOriginal */
			var rulerColor = new ImGearRGBQuad(255, 255, 0);
			// The ruler spans pts[0] to pts[1]; the protractor below passes pts[1] as both its
			// second and third point.
			Ruler = new ImGearARTRuler(pts[0],
				pts[1],
				rulerColor);

			/* ProtractorOriginal */
			var ProColor = new ImGearRGBQuad(255, 0, 0);
			Protractor = new ImGearARTProtractor(pts[0], pts[1],
				pts[1], ProColor);
		}
	#endregion
		#region Public Properties

		public ImGearARTText Text { get; set; }

		public ImGearARTRichText RichText { get; set; }

		public ImGearARTTextCallout Callout { get; set; }

		public ImGearARTPinUpText PinUp { get; set; }

		public ImGearARTTypedText TypedText { get; set; }

		/// <summary>
		/// The stamp's text is whatever DateTime.Now.ToString() returned when this constructor ran.
		/// </summary>
		public ImGearARTTextStamp Stamp { get; set; }

		public ImGearARTTextFromFile TextFromFile { get; set; }

		public ImGearARTNote Note { get; set; }

		public ImGearARTRectangle Rectangle { get; set; }

		public ImGearARTHighlighter Highlight { get; set; }

		public ImGearARTRedaction Redaction { get; set; }

		public ImGearARTFilledRectangle FilledRectangle { get; set; }

		public ImGearARTHollowRectangle HollowRectangle { get; set; }

		public ImGearARTEllipse Ellipse { get; set; }

		public ImGearARTFilledEllipse FilledEllipse { get; set; }

		public ImGearARTHollowEllipse HollowEllipse { get; set; }

		public ImGearARTAudio Audio { get; set; }

		public ImGearARTHotSpot HotSpot { get; set; }

		public ImGearARTButton Button { get; set; }

		public ImGearARTEncryption Encryption { get; set; }

		public ImGearARTLine Line { get; set; }

        public ImGearARTArrow Arrow { get; set; }

        public ImGearARTPolygon Polygon { get; set; }

        public ImGearARTFilledPolygon FilledPolygon { get; set; }

        public ImGearARTHollowPolygon HollowPolygon { get; set; }

        public ImGearARTPolyline Polyline { get; set; }

        public ImGearARTPolyRuler PolyRuler { get; set; }

        public ImGearARTCurve Curve { get; set; }

        public ImGearARTPoint Point { get; set; }

        /// <summary>
        /// Typed as ImGearARTPolyline, the same type as Polyline, because freehand is built as a
        /// polyline.
        /// </summary>
        public ImGearARTPolyline Freehand { get; set; }

        public ImGearARTImage Image { get; set; }

        public ImGearARTImageRef ImageReference { get; set; }

        public ImGearARTImageEmb ImageEmbedded { get; set; }

		public ImGearARTRuler Ruler { get; set; }

		public ImGearARTProtractor Protractor { get; set; }

		#endregion
	}
}
