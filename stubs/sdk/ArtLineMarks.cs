// Stand-in for the imaging SDK's line and poly marks (ImageGear.ART): lines, arrows, rulers,
// protractors, polylines, polygons, curves, freehand lines and points, each held by its points.
// The real SDK can't be had here; this is written from the library's calls and draws plainly
// with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ImageGear.Core;

namespace ImageGear.ART
{
    /// <summary>Drawing of line heads and of measured labels, shared by the line marks.</summary>
    internal static class LineParts
    {
        /// <summary>Draws a head at tip, pointing away from the point from.</summary>
        internal static void Head(Graphics graphics, Pen pen, IImGearRGBQuad fill, ImGearARTLineHeadType type, int length, int angle, Point tip, Point from)
        {
            if (type == ImGearARTLineHeadType.None || length <= 0 || tip == from)
                return;
            double direction = Math.Atan2(from.Y - tip.Y, from.X - tip.X);
            double spread = (angle > 0 ? angle : 30) * Math.PI / 180;
            Point left = new Point(tip.X + (int)Math.Round(length * Math.Cos(direction + spread)), tip.Y + (int)Math.Round(length * Math.Sin(direction + spread)));
            Point right = new Point(tip.X + (int)Math.Round(length * Math.Cos(direction - spread)), tip.Y + (int)Math.Round(length * Math.Sin(direction - spread)));
            Point[] head = { left, tip, right };
            if (type == ImGearARTLineHeadType.Solid || type == ImGearARTLineHeadType.PointerSolid)
            {
                using (SolidBrush brush = new SolidBrush(fill != null ? Paint.ToColor(fill, pen.Color.A) : pen.Color))
                    graphics.FillPolygon(brush, head);
            }
            if (type == ImGearARTLineHeadType.Open)
                graphics.DrawPolygon(pen, head);
            else
                graphics.DrawLines(pen, head);
        }

        internal static double Length(Point a, Point b, int numeratorX, int denominatorX, int numeratorY, int denominatorY)
        {
            double dx = (b.X - a.X) * (double)numeratorX / Math.Max(1, denominatorX);
            double dy = (b.Y - a.Y) * (double)numeratorY / Math.Max(1, denominatorY);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Draws a ruler's tick at p, across the direction a-b.</summary>
        internal static void Tick(Graphics graphics, Pen pen, Point p, Point a, Point b, int length)
        {
            double d = Math.Sqrt((double)(b.X - a.X) * (b.X - a.X) + (double)(b.Y - a.Y) * (b.Y - a.Y));
            if (d == 0 || length <= 0)
                return;
            double nx = -(b.Y - a.Y) / d * length / 2, ny = (b.X - a.X) / d * length / 2;
            graphics.DrawLine(pen, (float)(p.X - nx), (float)(p.Y - ny), (float)(p.X + nx), (float)(p.Y + ny));
        }

        internal static void Label(Graphics graphics, string text, string fontName, float fontSize, FontStyle style, Color color, Point at)
        {
            using (Font font = Paint.MakeFont(fontName, fontSize, style))
            using (SolidBrush brush = new SolidBrush(color))
                graphics.DrawString(text, font, brush, at);
        }
    }

    public class ImGearARTLine : ImGearARTSelection
    {
        public ImGearARTLine(ImGearPoint startPoint, ImGearPoint endPoint, IImGearRGBQuad color, ImGearARTPenStyle style, int width, int opacity)
            : base(ImGearARTMarkType.LINE, new ImGearPoint[] { startPoint, endPoint })
        {
            Color = color;
            Style = style;
            Width = width;
            Opacity = opacity;
            StartHeadType = EndHeadType = ImGearARTLineHeadType.None;
            StartHeadLength = EndHeadLength = 10;
            StartHeadAngle = EndHeadAngle = 30;
        }

        public IImGearRGBQuad Color { get; set; }
        public int EndHeadAngle { get; set; }
        public int EndHeadLength { get; set; }
        public ImGearARTLineHeadType EndHeadType { get; set; }
        public ImGearPoint EndPoint { set { SetPointAt(1, value); } }
        public IImGearRGBQuad HeadFillColor { get; set; }
        public int Opacity { get; set; }
        public int StartHeadAngle { get; set; }
        public int StartHeadLength { get; set; }
        public ImGearARTLineHeadType StartHeadType { get; set; }
        public ImGearPoint StartPoint { set { SetPointAt(0, value); } }
        public ImGearARTPenStyle Style { get; set; }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
            {
                graphics.DrawLine(pen, p[0], p[1]);
                LineParts.Head(graphics, pen, HeadFillColor, StartHeadType, StartHeadLength, StartHeadAngle, p[0], p[1]);
                LineParts.Head(graphics, pen, HeadFillColor, EndHeadType, EndHeadLength, EndHeadAngle, p[1], p[0]);
            }
        }
    }

    public class ImGearARTArrow : ImGearARTSelection
    {
        public ImGearARTArrow(ImGearPoint startPoint, ImGearPoint endPoint, IImGearRGBQuad color, int width, bool highlight)
            : base(ImGearARTMarkType.ARROW, new ImGearPoint[] { startPoint, endPoint })
        {
            Color = color;
            Width = width;
            Highlight = highlight;
            HeadType = ImGearARTLineHeadType.Pointer;
            HeadLength = 15;
            HeadAngle = 30;
        }

        public IImGearRGBQuad Color { get; set; }
        public ImGearPoint EndPoint { set { SetPointAt(1, value); } }
        public int HeadAngle { get; set; }
        public int HeadLength { get; set; }
        public ImGearARTLineHeadType HeadType { get; set; }
        public bool Highlight { get; set; }
        public ImGearPoint StartPoint { set { SetPointAt(0, value); } }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            using (Pen pen = Paint.MakePen(Color, Width, ImGearARTPenStyle.SolidPen, Paint.Alpha(Highlight)))
            {
                graphics.DrawLine(pen, p[0], p[1]);
                // The head is at the start point, where the drag began.
                LineParts.Head(graphics, pen, Color, HeadType, HeadLength, HeadAngle, p[0], p[1]);
            }
        }
    }

    public class ImGearARTRuler : ImGearARTSelection
    {
        int aspectNumeratorX = 1, aspectDenominatorX = 1, aspectNumeratorY = 1, aspectDenominatorY = 1;

        public ImGearARTRuler(ImGearPoint startPoint, ImGearPoint endPoint, IImGearRGBQuad color)
            : base(ImGearARTMarkType.RULER, new ImGearPoint[] { startPoint, endPoint })
        {
            Color = color;
            Width = 1;
            Opacity = 255;
            FontName = "Arial";
            FontSize = 10;
            Label = "%d px";
            Precision = 2;
            StartLineLength = EndLineLength = 10;
        }

        public ImGearARTRuler(ImGearPoint startPoint, ImGearPoint endPoint, IImGearRGBQuad color, IImGearResolution resolution)
            : this(startPoint, endPoint, color)
        {
            Resolution = resolution;
        }

        internal IImGearResolution Resolution { get; private set; }
        public int AspectDenominatorX { set { aspectDenominatorX = value; } }
        public int AspectDenominatorY { set { aspectDenominatorY = value; } }
        public int AspectNumeratorX { set { aspectNumeratorX = value; } }
        public int AspectNumeratorY { set { aspectNumeratorY = value; } }
        public IImGearRGBQuad Color { get; set; }
        public int EndLineLength { get; set; }
        public ImGearPoint EndPoint { set { SetPointAt(1, value); } }
        public bool FontDisablePPM { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public string Label { get; set; }
        public int Opacity { get; set; }
        public int Precision { get; set; }
        public int StartLineLength { get; set; }
        public ImGearPoint StartPoint { set { SetPointAt(0, value); } }
        public ImGearARTPenStyle Style { get; set; }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        /// <summary>The label with the measured length, in the unit that the aspect ratios give, in place of %d.</summary>
        internal string Measure
        {
            get
            {
                Point[] p = DrawPoints;
                double length = LineParts.Length(p[0], p[1], aspectNumeratorX, aspectDenominatorX, aspectNumeratorY, aspectDenominatorY);
                return Label.Replace("%d", Math.Round(length, Math.Max(0, Math.Min(15, Precision))).ToString("F" + Math.Max(0, Math.Min(15, Precision))));
            }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
            {
                graphics.DrawLine(pen, p[0], p[1]);
                LineParts.Tick(graphics, pen, p[0], p[0], p[1], StartLineLength);
                LineParts.Tick(graphics, pen, p[1], p[0], p[1], EndLineLength);
                LineParts.Label(graphics, Measure, FontName, FontSize, FontStyleART, pen.Color, new Point((p[0].X + p[1].X) / 2, (p[0].Y + p[1].Y) / 2));
            }
        }
    }

    public class ImGearARTProtractor : ImGearARTSelection
    {
        // The points are start, head (the vertex) and end.
        public ImGearARTProtractor(ImGearPoint startPoint, ImGearPoint headPoint, ImGearPoint endPoint, IImGearRGBQuad color)
            : base(ImGearARTMarkType.PROTRACTOR, new ImGearPoint[] { startPoint, headPoint, endPoint })
        {
            Color = color;
            Width = 1;
            Opacity = 255;
            ArcRadius = 20;
            FontName = "Arial";
            FontSize = 10;
            Precision = 1;
        }

        public int ArcRadius { get; set; }
        public IImGearRGBQuad Color { get; set; }
        public ImGearPoint EndPoint { set { SetPointAt(2, value); } }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public ImGearPoint HeadPoint { set { SetPointAt(1, value); } }
        public int Opacity { get; set; }
        public int Precision { get; set; }
        public ImGearPoint StartPoint { set { SetPointAt(0, value); } }
        public ImGearARTPenStyle Style { get; set; }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        /// <summary>The angle at the head between its two arms, in degrees.</summary>
        internal double Angle
        {
            get
            {
                Point[] p = DrawPoints;
                double a = Math.Atan2(p[0].Y - p[1].Y, p[0].X - p[1].X), b = Math.Atan2(p[2].Y - p[1].Y, p[2].X - p[1].X);
                double angle = Math.Abs(a - b) * 180 / Math.PI;
                return angle > 180 ? 360 - angle : angle;
            }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
            {
                graphics.DrawLines(pen, p);
                float start = (float)(Math.Atan2(p[0].Y - p[1].Y, p[0].X - p[1].X) * 180 / Math.PI);
                float end = (float)(Math.Atan2(p[2].Y - p[1].Y, p[2].X - p[1].X) * 180 / Math.PI);
                float sweep = end - start;
                if (sweep > 180) sweep -= 360;
                if (sweep < -180) sweep += 360;
                if (ArcRadius > 0 && sweep != 0)
                    graphics.DrawArc(pen, p[1].X - ArcRadius, p[1].Y - ArcRadius, 2 * ArcRadius, 2 * ArcRadius, start, sweep);
                string label = Math.Round(Angle, Math.Max(0, Math.Min(15, Precision))) + "\u00b0";
                LineParts.Label(graphics, label, FontName, FontSize, FontStyleART, pen.Color, new Point(p[1].X + ArcRadius, p[1].Y));
            }
        }
    }

    public class ImGearARTPolyline : ImGearARTSelection
    {
        public ImGearARTPolyline(ImGearPoint[] points, IImGearRGBQuad color, ImGearARTPenStyle style, int width, int opacity, bool isClosed)
            : base(ImGearARTMarkType.POLYLINE, points)
        {
            Color = color;
            Style = style;
            Width = width;
            Opacity = opacity;
            IsClosed = isClosed;
            StartHeadType = EndHeadType = ImGearARTLineHeadType.None;
            StartHeadLength = EndHeadLength = 10;
            StartHeadAngle = EndHeadAngle = 30;
        }

        public void AddPoint(ImGearPoint point)
        {
            points.Add(point);
        }

        public IImGearRGBQuad Color { get; set; }
        public int EndHeadAngle { get; set; }
        public int EndHeadLength { get; set; }
        public ImGearARTLineHeadType EndHeadType { get; set; }
        public IImGearRGBQuad HeadFillColor { get; set; }
        public bool IsClosed { get; set; }
        public int Opacity { get; set; }
        public ImGearPoint[] Points { get { return points.ToArray(); } }

        public void RemovePoints(int startIndex, int count)
        {
            points.RemoveRange(startIndex, count);
        }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        public int StartHeadAngle { get; set; }
        public int StartHeadLength { get; set; }
        public ImGearARTLineHeadType StartHeadType { get; set; }
        public ImGearARTPenStyle Style { get; set; }
        public int Width { get; set; }

        internal override bool Closed
        {
            get { return IsClosed; }
        }

        internal override int LineWidth
        {
            get { return Width; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
            {
                if (IsClosed)
                    graphics.DrawPolygon(pen, p);
                else
                {
                    graphics.DrawLines(pen, p);
                    LineParts.Head(graphics, pen, HeadFillColor, StartHeadType, StartHeadLength, StartHeadAngle, p[0], p[1]);
                    LineParts.Head(graphics, pen, HeadFillColor, EndHeadType, EndHeadLength, EndHeadAngle, p[p.Length - 1], p[p.Length - 2]);
                }
            }
        }
    }

    public class ImGearARTFreeLine : ImGearARTSelection
    {
        public ImGearARTFreeLine(ImGearPoint[] points, IImGearRGBQuad color, int width, bool highlight, bool isClosed)
            : base(ImGearARTMarkType.FREEHAND_LINE, points)
        {
            Color = color;
            Width = width;
            Highlight = highlight;
            IsClosed = isClosed;
        }

        public IImGearRGBQuad Color { get; set; }
        public bool Highlight { get; set; }
        public bool IsClosed { get; set; }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        public int Width { get; set; }

        internal override bool Closed
        {
            get { return IsClosed; }
        }

        internal override int LineWidth
        {
            get { return Width; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            using (Pen pen = Paint.MakePen(Color, Width, ImGearARTPenStyle.SolidPen, Paint.Alpha(Highlight)))
            {
                if (IsClosed)
                    graphics.DrawPolygon(pen, p);
                else
                    graphics.DrawLines(pen, p);
            }
        }
    }

    public class ImGearARTPolygon : ImGearARTSelection
    {
        public ImGearARTPolygon(ImGearPoint[] points, IImGearRGBQuad fillColor, IImGearRGBQuad borderColor, ImGearARTPenStyle style, int width, int opacity)
            : base(ImGearARTMarkType.POLYGON, points)
        {
            FillColor = fillColor;
            Border = new ImGearARTBorder(borderColor, width, style);
            Opacity = opacity;
        }

        public void AddPoint(ImGearPoint point)
        {
            points.Add(point);
        }

        public ImGearARTBorder Border { get; set; }
        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; }
        public ImGearPoint[] Points { get { return points.ToArray(); } }

        public void RemovePoints(int startIndex, int count)
        {
            points.RemoveRange(startIndex, count);
        }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        internal override void CopyParts()
        {
            base.CopyParts();
            Border = Border != null ? Border.Copy() : null;
        }

        internal override bool Closed
        {
            get { return true; }
        }

        internal override int LineWidth
        {
            get { return Border != null ? Border.Width : 1; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            if (FillColor != null)
            {
                using (SolidBrush brush = new SolidBrush(Paint.ToColor(FillColor, Opacity)))
                    graphics.FillPolygon(brush, p);
            }
            if (Border != null && Border.Color != null && Border.Width > 0)
            {
                using (Pen pen = Paint.MakePen(Border.Color, Border.Width, Border.Style, Opacity))
                    graphics.DrawPolygon(pen, p);
            }
        }
    }

    public class ImGearARTFilledPolygon : ImGearARTSelection
    {
        public ImGearARTFilledPolygon(ImGearPoint[] points, IImGearRGBQuad fillColor)
            : base(ImGearARTMarkType.FILLED_POLYGON, points)
        {
            FillColor = fillColor;
        }

        public void AddPoint(ImGearPoint point)
        {
            points.Add(point);
        }

        public IImGearRGBQuad FillColor { get; set; }
        public bool Highlight { get; set; }
        public ImGearPoint[] Points { get { return points.ToArray(); } }

        public void RemovePoints(int startIndex, int count)
        {
            points.RemoveRange(startIndex, count);
        }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        internal override bool Closed
        {
            get { return true; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2 || FillColor == null)
                return;
            using (SolidBrush brush = new SolidBrush(Paint.ToColor(FillColor, Paint.Alpha(Highlight))))
                graphics.FillPolygon(brush, p);
        }
    }

    public class ImGearARTHollowPolygon : ImGearARTSelection
    {
        public ImGearARTHollowPolygon(ImGearPoint[] points, IImGearRGBQuad borderColor, int borderWidth, bool highlight)
            : base(ImGearARTMarkType.HOLLOW_POLYGON, points)
        {
            BorderColor = borderColor;
            BorderWidth = borderWidth;
            Highlight = highlight;
        }

        public void AddPoint(ImGearPoint point)
        {
            points.Add(point);
        }

        public IImGearRGBQuad BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool Highlight { get; set; }
        public ImGearPoint[] Points { get { return points.ToArray(); } }

        public void RemovePoints(int startIndex, int count)
        {
            points.RemoveRange(startIndex, count);
        }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        internal override bool Closed
        {
            get { return true; }
        }

        internal override int LineWidth
        {
            get { return BorderWidth; }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            using (Pen pen = Paint.MakePen(BorderColor, BorderWidth, ImGearARTPenStyle.SolidPen, Paint.Alpha(Highlight)))
                graphics.DrawPolygon(pen, p);
        }
    }

    public class ImGearARTCurve : ImGearARTSelection
    {
        public ImGearARTCurve(ImGearPoint[] points, IImGearRGBQuad color, ImGearARTPenStyle style, int width, float tension, int opacity)
            : base(ImGearARTMarkType.CURVE, points)
        {
            Color = color;
            Style = style;
            Width = width;
            Tension = tension;
            Opacity = opacity;
        }

        public void AddPoint(ImGearPoint point)
        {
            points.Add(point);
        }

        public IImGearRGBQuad Color { get; set; }
        public int Opacity { get; set; }
        public ImGearPoint[] Points { get { return points.ToArray(); } }

        public void RemovePoints(int startIndex, int count)
        {
            points.RemoveRange(startIndex, count);
        }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        public ImGearARTPenStyle Style { get; set; }
        public float Tension { get; set; }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        /// <summary>A click hits the drawn curve, not the straight lines between its points.</summary>
        internal override bool HitTest(Point point)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return base.HitTest(point);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddCurve(p, Tension);
                path.Flatten();
                Point[] curve = Array.ConvertAll(path.PathPoints, Point.Round);
                for (int i = 0; i + 1 < curve.Length; i++)
                {
                    if (Paint.Distance(point, curve[i], curve[i + 1]) <= LineWidth / 2.0 + 1)
                        return true;
                }
                return false;
            }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
                graphics.DrawCurve(pen, p, Tension);
        }
    }

    public class ImGearARTPolyRuler : ImGearARTSelection
    {
        int aspectNumeratorX = 1, aspectDenominatorX = 1, aspectNumeratorY = 1, aspectDenominatorY = 1;

        public ImGearARTPolyRuler(ImGearPoint[] points, IImGearRGBQuad color)
            : base(ImGearARTMarkType.POLYRULER, points)
        {
            Color = color;
            Width = 1;
            Opacity = 255;
            FontName = "Arial";
            FontSize = 10;
            Label = "%d px";
            Precision = 2;
            StartLineLength = EndLineLength = 10;
        }

        public ImGearARTPolyRuler(ImGearPoint[] points, IImGearRGBQuad color, IImGearResolution resolution)
            : this(points, color)
        {
            Resolution = resolution;
        }

        internal IImGearResolution Resolution { get; private set; }
        public int AspectDenominatorX { set { aspectDenominatorX = value; } }
        public int AspectDenominatorY { set { aspectDenominatorY = value; } }
        public int AspectNumeratorX { set { aspectNumeratorX = value; } }
        public int AspectNumeratorY { set { aspectNumeratorY = value; } }
        public IImGearRGBQuad Color { get; set; }
        public int EndLineLength { get; set; }
        public bool FontDisablePPM { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public string Label { get; set; }
        public int Opacity { get; set; }
        public int Precision { get; set; }

        public void SetPoint(int index, ImGearPoint point)
        {
            SetPointAt(index, point);
        }

        public int StartLineLength { get; set; }
        public ImGearARTPenStyle Style { get; set; }
        public int Width { get; set; }

        internal override int LineWidth
        {
            get { return Width; }
        }

        /// <summary>The label with the measured length of the whole path, in the unit that the aspect ratios give, in place of %d.</summary>
        internal string Measure
        {
            get
            {
                Point[] p = DrawPoints;
                double length = 0;
                for (int i = 0; i + 1 < p.Length; i++)
                    length += LineParts.Length(p[i], p[i + 1], aspectNumeratorX, aspectDenominatorX, aspectNumeratorY, aspectDenominatorY);
                return Label.Replace("%d", Math.Round(length, Math.Max(0, Math.Min(15, Precision))).ToString("F" + Math.Max(0, Math.Min(15, Precision))));
            }
        }

        internal override void Draw(Graphics graphics)
        {
            Point[] p = DrawPoints;
            if (p.Length < 2)
                return;
            using (Pen pen = Paint.MakePen(Color, Width, Style, Opacity))
            {
                graphics.DrawLines(pen, p);
                LineParts.Tick(graphics, pen, p[0], p[0], p[1], StartLineLength);
                LineParts.Tick(graphics, pen, p[p.Length - 1], p[p.Length - 2], p[p.Length - 1], EndLineLength);
                LineParts.Label(graphics, Measure, FontName, FontSize, FontStyleART, pen.Color, p[p.Length - 1]);
            }
        }
    }

    /// <summary>A point mark: a dot of its width at (X, Y).</summary>
    public class ImGearARTPoint : ImGearARTMark
    {
        ImGearPoint point;

        public ImGearARTPoint(ImGearPoint point, IImGearRGBQuad color, int width, int opacity)
            : base(ImGearARTMarkType.POINT, null)
        {
            this.point = point;
            Color = color;
            Width = width;
            Opacity = opacity;
        }

        public IImGearRGBQuad Color { get; set; }
        public int Opacity { get; set; }
        public int Width { get; set; }
        public int X { set { point.X = value; } }
        public int Y { set { point.Y = value; } }

        /// <summary>The dot is at least five pixels across, so that it can be seen and clicked.</summary>
        int Size
        {
            get { return Math.Max(5, Width); }
        }

        public override ImGearRectangle Bounds
        {
            get { return new ImGearRectangle(point.X - Size / 2, point.Y - Size / 2, Size, Size); }
        }

        public override void Move(int dx, int dy)
        {
            point = new ImGearPoint(point.X + dx, point.Y + dy);
        }

        internal override void Draw(Graphics graphics)
        {
            using (SolidBrush brush = new SolidBrush(Paint.ToColor(Color, Opacity)))
                graphics.FillEllipse(brush, Area);
        }

        internal override PointF[] Outline(out bool closed)
        {
            closed = false;
            return new PointF[] { new PointF(point.X, point.Y) };
        }
    }
}
