/*
 * Applies a chosen Color or opacity value to an annotation mark. Each method switches on the
 * mark's Type, casts the mark to the matching concrete class and sets whichever property that
 * class uses for the slot. The methods are independent static setters, so callers decide which
 * slot a control maps to (first to fourth color, callout color or opacity) and may call them in
 * any order. Every color is rebuilt as an ImGearRGBQuad from only the red, green and blue
 * channels, so the alpha of the incoming Color is dropped. A type with no case in a switch is left
 * unchanged without error, and a null mark fails at the Mark.Type read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Core;
using ImageGear.Windows.Forms;

namespace ImageGear.ART.Forms.Processors.Helpers
{
	internal class ARTPropertyDialogPrv
	{
		/// <summary>
		/// Sets the primary color slot, whose target differs by kind. Solid shapes, buttons, hot
		/// spots, highlighters, redactions and notes get their fill. Rectangles, ellipses,
		/// polygons, Text and RichText get their border. Lines, arrows, rulers, protractors, points
		/// and curves get their stroke Color, and the other text-style marks get their text color.
		/// </summary>
		public static void SetMarkColor1(ImGearARTMark Mark, Color Color)
		{
			// Each cast relies on Type matching the mark's runtime class; if they differed, the
			// cast would raise InvalidCastException.
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Button:
					((ImGearARTButton)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.HotSpot:
					((ImGearARTHotSpot)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				// For the combined Rectangle kind the first slot is the border and its fill is the
				// second slot in SetMarkColor2. Ellipse, Polygon, Text and RichText follow the
				// same split, while the Filled and Hollow variants have a single color property
				// each.
				case ImGearARTMarkType.Rectangle:
					((ImGearARTRectangle)Mark).Border.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.FilledRectangle:
					((ImGearARTFilledRectangle)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.HollowRectangle:
					((ImGearARTHollowRectangle)Mark).BorderColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Highlighter:
					((ImGearARTHighlighter)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Redaction:
					((ImGearARTRedaction)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Ellipse:
					((ImGearARTEllipse)Mark).Border.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.FilledEllipse:
					((ImGearARTFilledEllipse)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.HollowEllipse:
					((ImGearARTHollowEllipse)Mark).BorderColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Line:
					((ImGearARTLine)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Arrow:
					((ImGearARTArrow)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Polyline:
					((ImGearARTPolyline)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.FreeLine:
					((ImGearARTFreeLine)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Polygon:
					((ImGearARTPolygon)Mark).Border.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.FilledPolygon:
					((ImGearARTFilledPolygon)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.HollowPolygon:
					((ImGearARTHollowPolygon)Mark).BorderColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).Border.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				// TextCallout's first slot is its text color; its callout line color is set only
				// through SetMarkCalloutColor.
				case ImGearARTMarkType.TextCallout:
					((ImGearARTTextCallout)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Note:
					((ImGearARTNote)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.TextFromFile:
					((ImGearARTTextFromFile)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.TextStamp:
					((ImGearARTTextStamp)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.TypedText:
					((ImGearARTTypedText)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.PinUpText:
					((ImGearARTPinUpText)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Ruler:
					((ImGearARTRuler)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.PolyRuler:
					((ImGearARTPolyRuler)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Protractor:
					((ImGearARTProtractor)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.RichText:
					((ImGearARTRichText)Mark).Border.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Point:
					((ImGearARTPoint)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Curve:
					((ImGearARTCurve)Mark).Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
			}
		}

		/// <summary>
		/// Sets the secondary color slot for the kinds that carry two colors: the text of a Button,
		/// the fill behind a bordered Rectangle, Ellipse, Polygon, Text or RichText, the head fill
		/// of a Line or Polyline, the text of a Note and the pin of a PinUpText. Any other kind,
		/// Arrow included, is ignored.
		/// </summary>
		public static void SetMarkColor2(ImGearARTMark Mark, Color Color)
		{
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Button:
					((ImGearARTButton)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Rectangle:
					((ImGearARTRectangle)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Ellipse:
					((ImGearARTEllipse)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				// Line and Polyline take HeadFillColor here while their stroke comes from
				// SetMarkColor1, so both calls are needed to recolor such a mark fully.
				case ImGearARTMarkType.Line:
					((ImGearARTLine)Mark).HeadFillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Polyline:
					((ImGearARTPolyline)Mark).HeadFillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Polygon:
					((ImGearARTPolygon)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.Note:
					((ImGearARTNote)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.PinUpText:
					((ImGearARTPinUpText)Mark).PinColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
				case ImGearARTMarkType.RichText:
					((ImGearARTRichText)Mark).FillColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
			}
		}

		/// <summary>
		/// Only a Text mark has a third color slot, its text color; every other kind returns
		/// without a change.
		/// </summary>
		public static void SetMarkColor3(ImGearARTMark Mark, Color Color)
		{
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).TextColor = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
			}
		}

		/// <summary>
		/// Sets the fourth slot, the Color of the Pin on a Text mark; other kinds are ignored.
		/// </summary>
		public static void SetMarkColor4(ImGearARTMark Mark, Color Color)
		{
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).Pin.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
			}
		}

		/// <summary>
		/// Reaches through Callout.Line to color the leader line of Text and TextCallout marks,
		/// which share the same property path; no other kind has a case here.
		/// </summary>
		public static void SetMarkCalloutColor(ImGearARTMark Mark, Color Color)
		{
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).Callout.Line.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;

				case ImGearARTMarkType.TextCallout:
					((ImGearARTTextCallout)Mark).Callout.Line.Color = new ImGearRGBQuad(Color.R, Color.G, Color.B);
					break;
			}
		}

		/// <summary>
		/// Passes the value straight to Opacity, with no clamping or range check, for kinds that
		/// have graded opacity. The Filled, Hollow, Arrow and FreeLine kinds have only a Highlight
		/// flag, which is set true exactly when Opacity is 0, so any nonzero value clears it.
		/// </summary>
		public static void SetMarkOpacity(ImGearARTMark Mark, int Opacity)
		{
			switch(Mark.Type)
			{
				case ImGearARTMarkType.Button:
					((ImGearARTButton)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.HotSpot:
					((ImGearARTHotSpot)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Rectangle:
					((ImGearARTRectangle)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.FilledRectangle:
					((ImGearARTFilledRectangle)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.HollowRectangle:
					((ImGearARTHollowRectangle)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.Ellipse:
					((ImGearARTEllipse)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.FilledEllipse:
					((ImGearARTFilledEllipse)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.HollowEllipse:
					((ImGearARTHollowEllipse)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.Line:
					((ImGearARTLine)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Arrow:
					((ImGearARTArrow)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.Polyline:
					((ImGearARTPolyline)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.FreeLine:
					((ImGearARTFreeLine)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.Polygon:
					((ImGearARTPolygon)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.FilledPolygon:
					((ImGearARTFilledPolygon)Mark).Highlight = Opacity == 0;
					break;
				case ImGearARTMarkType.HollowPolygon:
					((ImGearARTHollowPolygon)Mark).Highlight = Opacity == 0;
					break;
				// Text and RichText have opacity cases, but other text kinds such as Note,
				// TextStamp and PinUpText have none, so opacity changes leave them as they are.
				case ImGearARTMarkType.Text:
					((ImGearARTText)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Ruler:
					((ImGearARTRuler)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.PolyRuler:
					((ImGearARTPolyRuler)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Protractor:
					((ImGearARTProtractor)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.RichText:
					((ImGearARTRichText)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Point:
					((ImGearARTPoint)Mark).Opacity = Opacity;
					break;
				case ImGearARTMarkType.Curve:
					((ImGearARTCurve)Mark).Opacity = Opacity;
					break;
			}
		}
	}
}
