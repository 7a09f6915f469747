// Stand-in for the imaging SDK's annotation types (ImageGear.ART): enumerations, constants and the
// small value classes that marks hold. The real SDK can't be had here; this is written from the
// library's calls.
using System;
using System.Collections.Generic;
using ImageGear.Core;

namespace ImageGear.ART
{
    /// <summary>
    /// The kinds of mark. The library spells them four ways; each spelling of one kind has the same
    /// value, so a value written under one name compares equal where it is read under another.
    /// </summary>
    public enum ImGearARTMarkType
    {
        // The spelling of the edit processor.
        UNKNOWN = 0,
        CUSTOM,
        AUDIO,
        BUTTON,
        IMAGE,
        IMAGE_EMBEDDED,
        IMAGE_REFERENCE,
        ENCRYPTION,
        HOTSPOT,
        RECTANGLE,
        FILLED_RECTANGLE,
        HOLLOW_RECTANGLE,
        HIGHLIGHTER,
        REDACTION,
        ELLIPSE,
        FILLED_ELLIPSE,
        HOLLOW_ELLIPSE,
        LINE,
        ARROW,
        RULER,
        PROTRACTOR,
        POLYLINE,
        POLYRULER,
        FREEHAND_LINE,
        POLYGON,
        FILLED_POLYGON,
        HOLLOW_POLYGON,
        RICH_TEXT,
        TEXT,
        TEXT_CALLOUT,
        TEXT_NOTE,
        TEXT_FROM_FILE,
        TEXT_STAMP,
        TYPED_TEXT,
        PINUP_TEXT,
        POINT,
        CURVE,

        // The same values as spelled by the property dialog and the run processor.
        Audio = AUDIO,
        Button = BUTTON,
        Encryption = ENCRYPTION,
        HotSpot = HOTSPOT,
        Image3D = IMAGE,
        Rectangle = RECTANGLE,
        FilledRectangle = FILLED_RECTANGLE,
        HollowRectangle = HOLLOW_RECTANGLE,
        Highlighter = HIGHLIGHTER,
        Redaction = REDACTION,
        Ellipse = ELLIPSE,
        FilledEllipse = FILLED_ELLIPSE,
        HollowEllipse = HOLLOW_ELLIPSE,
        Line = LINE,
        Arrow = ARROW,
        Ruler = RULER,
        Protractor = PROTRACTOR,
        Polyline = POLYLINE,
        PolyRuler = POLYRULER,
        FreeLine = FREEHAND_LINE,
        Polygon = POLYGON,
        FilledPolygon = FILLED_POLYGON,
        HollowPolygon = HOLLOW_POLYGON,
        RichText = RICH_TEXT,
        Text = TEXT,
        TextCallout = TEXT_CALLOUT,
        Note = TEXT_NOTE,
        TextFromFile = TEXT_FROM_FILE,
        TextStamp = TEXT_STAMP,
        TypedText = TYPED_TEXT,
        PinUpText = PINUP_TEXT,
        Point = POINT,
        Curve = CURVE,

        // The same values as spelled by the toolbar.
        ImGearARTMarkNone = UNKNOWN,
        ImGearARTMarkUser = CUSTOM,
        ImGearARTMarkAudio = AUDIO,
        ImGearARTMarkButton = BUTTON,
        ImGearARTMarkImage = IMAGE,
        ImGearARTMarkLEGImageEmb = IMAGE_EMBEDDED,
        ImGearARTMarkLEGImageRef = IMAGE_REFERENCE,
        ImGearARTMarkEncryption = ENCRYPTION,
        ImGearARTMarkHotSpot = HOTSPOT,
        ImGearARTMarkRectangle = RECTANGLE,
        ImGearARTMarkLEGFilledRectangle = FILLED_RECTANGLE,
        ImGearARTMarkLEGHollowRectangle = HOLLOW_RECTANGLE,
        ImGearARTMarkLEGHighlighter = HIGHLIGHTER,
        ImGearARTMarkLEGRedaction = REDACTION,
        ImGearARTMarkEllipse = ELLIPSE,
        ImGearARTMarkLEGFilledEllipse = FILLED_ELLIPSE,
        ImGearARTMarkLEGHollowEllipse = HOLLOW_ELLIPSE,
        ImGearARTMarkLine = LINE,
        ImGearARTMarkLEGArrow = ARROW,
        ImGearARTMarkRuler = RULER,
        ImGearARTMarkProtractor = PROTRACTOR,
        ImGearARTMarkPolyline = POLYLINE,
        ImGearARTMarkPolylineRuler = POLYRULER,
        ImGearARTMarkFreehand = FREEHAND_LINE,
        ImGearARTMarkPolygon = POLYGON,
        ImGearARTMarkLEGFilledPolygon = FILLED_POLYGON,
        ImGearARTMarkLEGHollowPolygon = HOLLOW_POLYGON,
        ImGearARTMarkRichText = RICH_TEXT,
        ImGearARTMarkText = TEXT,
        ImGearARTMarkLEGAttachANote = TEXT_NOTE,
        ImGearARTMarkLEGTextFromFile = TEXT_FROM_FILE,
        ImGearARTMarkLEGTextStamp = TEXT_STAMP,
        ImGearARTMarkLEGTypedText = TYPED_TEXT,
        ImGearARTMarkLEGPinUpText = PINUP_TEXT,
        ImGearARTMarkRubberStampPoint = POINT,
        ImGearARTMarkRubberStampCurve = CURVE,

        // The same values as spelled in two case labels of the property dialog.
        ART_MARK_RULER = RULER,
        ART_MARK_POLYRULER = POLYRULER,
    }

    /// <summary>Holds the kind that the controllers compare with media marks.</summary>
    public static class ImGearARTMarkTypes
    {
        // No stand-in mark reports this value.
        public const ImGearARTMarkType Media = (ImGearARTMarkType)200;
    }

    /// <summary>The kinds of mark as integers, with the values of ImGearARTMarkType.</summary>
    public static class ImGearARTConstant
    {
        public const int ART_MARK_UNKNOWN = (int)ImGearARTMarkType.UNKNOWN;
        public const int ART_MARK_CUSTOM = (int)ImGearARTMarkType.CUSTOM;
        public const int ART_MARK_AUDIO = (int)ImGearARTMarkType.AUDIO;
        public const int ART_MARK_BUTTON = (int)ImGearARTMarkType.BUTTON;
        public const int ART_MARK_IMAGE = (int)ImGearARTMarkType.IMAGE;
        public const int ART_MARK_IMAGE_EMB = (int)ImGearARTMarkType.IMAGE_EMBEDDED;
        public const int ART_MARK_IMAGE_REF = (int)ImGearARTMarkType.IMAGE_REFERENCE;
        public const int ART_MARK_ENCRYPTION = (int)ImGearARTMarkType.ENCRYPTION;
        public const int ART_MARK_HOTSPOT = (int)ImGearARTMarkType.HOTSPOT;
        public const int ART_MARK_RECTANGLE = (int)ImGearARTMarkType.RECTANGLE;
        public const int ART_MARK_FILLED_RECTANGLE = (int)ImGearARTMarkType.FILLED_RECTANGLE;
        public const int ART_MARK_HOLLOW_RECTANGLE = (int)ImGearARTMarkType.HOLLOW_RECTANGLE;
        public const int ART_MARK_HIGHLIGHTER = (int)ImGearARTMarkType.HIGHLIGHTER;
        public const int ART_MARK_REDACTION = (int)ImGearARTMarkType.REDACTION;
        public const int ART_MARK_ELLIPSE = (int)ImGearARTMarkType.ELLIPSE;
        public const int ART_MARK_FILLED_ELLIPSE = (int)ImGearARTMarkType.FILLED_ELLIPSE;
        public const int ART_MARK_HOLLOW_ELLIPSE = (int)ImGearARTMarkType.HOLLOW_ELLIPSE;
        public const int ART_MARK_LINE = (int)ImGearARTMarkType.LINE;
        public const int ART_MARK_ARROW = (int)ImGearARTMarkType.ARROW;
        public const int ART_MARK_RULER = (int)ImGearARTMarkType.RULER;
        public const int ART_MARK_PROTRACTOR = (int)ImGearARTMarkType.PROTRACTOR;
        public const int ART_MARK_POLYLINE = (int)ImGearARTMarkType.POLYLINE;
        public const int ART_MARK_POLYRULER = (int)ImGearARTMarkType.POLYRULER;
        public const int ART_MARK_FREE_LINE = (int)ImGearARTMarkType.FREEHAND_LINE;
        public const int ART_MARK_POLYGON = (int)ImGearARTMarkType.POLYGON;
        public const int ART_MARK_FILLED_POLYGON = (int)ImGearARTMarkType.FILLED_POLYGON;
        public const int ART_MARK_HOLLOW_POLYGON = (int)ImGearARTMarkType.HOLLOW_POLYGON;
        public const int ART_MARK_RICHTEXT = (int)ImGearARTMarkType.RICH_TEXT;
        public const int ART_MARK_TEXT = (int)ImGearARTMarkType.TEXT;
        public const int ART_MARK_TEXT_CALLOUT = (int)ImGearARTMarkType.TEXT_CALLOUT;
        public const int ART_MARK_ATTACH_A_NOTE = (int)ImGearARTMarkType.TEXT_NOTE;
        public const int ART_MARK_TEXT_FROM_FILE = (int)ImGearARTMarkType.TEXT_FROM_FILE;
        public const int ART_MARK_TEXT_STAMP = (int)ImGearARTMarkType.TEXT_STAMP;
        public const int ART_MARK_TYPEDTEXT = (int)ImGearARTMarkType.TYPED_TEXT;
        public const int ART_MARK_PIN_UP_TEXT = (int)ImGearARTMarkType.PINUP_TEXT;
        public const int ART_MARK_POINT = (int)ImGearARTMarkType.POINT;
        public const int ART_MARK_CURVE = (int)ImGearARTMarkType.CURVE;
    }

    public enum ImGearARTCoordinatesType
    {
        IMAGE_COORDINATES,
    }

    public enum ImGearARTButtonState
    {
        Normal,
        Pushed,
    }

    /// <summary>Pen styles, in the order of the property dialog's list.</summary>
    public enum ImGearARTPenStyle
    {
        SolidPen,
        DashPen,
        DotPen,
        DashDotPen,
        DashDotDotPen,
        PdfDash1,
        PdfDash2,
        PdfDash3,
        PdfDash4,
        PdfDash5,
        PdfDash6,
    }

    public enum ImGearARTTextType
    {
        Fixed = 0,
        TextDirect = Fixed,
        TextFile = 1,
    }

    /// <summary>Font styles with the values of System.Drawing.FontStyle.</summary>
    [Flags]
    public enum ImGearARTFontStyles
    {
        Regular = System.Drawing.FontStyle.Regular,
        Bold = System.Drawing.FontStyle.Bold,
        Italic = System.Drawing.FontStyle.Italic,
        Underline = System.Drawing.FontStyle.Underline,
        Strikeout = System.Drawing.FontStyle.Strikeout,
    }

    /// <summary>Line heads, in the order of the property dialog's lists.</summary>
    public enum ImGearARTLineHeadType
    {
        Pointer,
        Solid,
        Open,
        PointerSolid,
        None,
    }

    public enum ImGearARTCalloutType
    {
        Line,
        Triangle,
    }

    public enum ImGearARTPinAlignment
    {
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom,
    }

    public class ImGearARTBorder
    {
        public ImGearARTBorder(IImGearRGBQuad color, int width, ImGearARTPenStyle style)
        {
            Color = color;
            Width = width;
            Style = style;
        }

        public IImGearRGBQuad Color { get; set; }
        public int Width { get; set; }
        public ImGearARTPenStyle Style { get; set; }

        internal ImGearARTBorder Copy()
        {
            return (ImGearARTBorder)MemberwiseClone();
        }
    }

    public class ImGearARTPin
    {
        public ImGearARTPin(IImGearRGBQuad color, ImGearARTPinAlignment alignment)
        {
            Color = color;
            Alignment = alignment;
        }

        public IImGearRGBQuad Color { get; set; }
        public ImGearARTPinAlignment Alignment { get; set; }

        internal ImGearARTPin Copy()
        {
            return (ImGearARTPin)MemberwiseClone();
        }
    }

    /// <summary>A callout: a pointer from a text mark to the point (X, Y) of the image.</summary>
    public class ImGearARTCallout
    {
        public ImGearARTCallout(ImGearARTCalloutType type, int x, int y)
        {
            Type = type;
            X = x;
            Y = y;
            Line = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0), 1, ImGearARTPenStyle.SolidPen);
        }

        public ImGearARTCalloutType Type { get; set; }
        public ImGearARTBorder Line { get; set; }
        public int X { get; set; }
        public int Y { get; set; }

        internal ImGearARTCallout Copy()
        {
            ImGearARTCallout copy = (ImGearARTCallout)MemberwiseClone();
            if (Line != null)
                copy.Line = Line.Copy();
            return copy;
        }
    }

    /// <summary>
    /// A unit of length. AspectNumerator / AspectDenominator is the number of units in one
    /// centimetre.
    /// </summary>
    public class ImGearARTMeasurementUnit
    {
        public static readonly ImGearARTMeasurementUnit Pixel = new ImGearARTMeasurementUnit("Pixel", "px", 1, 1);
        public static readonly ImGearARTMeasurementUnit Inch = new ImGearARTMeasurementUnit("Inch", "in", 50, 127);
        public static readonly ImGearARTMeasurementUnit Yard = new ImGearARTMeasurementUnit("Yard", "yd", 25, 2286);
        public static readonly ImGearARTMeasurementUnit Foot = new ImGearARTMeasurementUnit("Foot", "ft", 25, 762);
        public static readonly ImGearARTMeasurementUnit Mile = new ImGearARTMeasurementUnit("Mile", "mi", 5, 804672);
        public static readonly ImGearARTMeasurementUnit Micrometer = new ImGearARTMeasurementUnit("Micrometer", "um", 10000, 1);
        public static readonly ImGearARTMeasurementUnit Millimeter = new ImGearARTMeasurementUnit("Millimeter", "mm", 10, 1);
        public static readonly ImGearARTMeasurementUnit Centimeter = new ImGearARTMeasurementUnit("Centimeter", "cm", 1, 1);
        public static readonly ImGearARTMeasurementUnit Decimeter = new ImGearARTMeasurementUnit("Decimeter", "dm", 1, 10);
        public static readonly ImGearARTMeasurementUnit Meter = new ImGearARTMeasurementUnit("Meter", "m", 1, 100);
        public static readonly ImGearARTMeasurementUnit Dekameter = new ImGearARTMeasurementUnit("Dekameter", "dam", 1, 1000);
        public static readonly ImGearARTMeasurementUnit Kilometer = new ImGearARTMeasurementUnit("Kilometer", "km", 1, 100000);

        readonly string name;

        ImGearARTMeasurementUnit(string name, string abbreviation, int aspectNumerator, int aspectDenominator)
        {
            this.name = name;
            Abbreviation = abbreviation;
            AspectNumerator = aspectNumerator;
            AspectDenominator = aspectDenominator;
        }

        public string Abbreviation { get; private set; }
        public int AspectNumerator { get; private set; }
        public int AspectDenominator { get; private set; }

        public override string ToString()
        {
            return name;
        }
    }
}
