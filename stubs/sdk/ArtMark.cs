// Stand-in for the imaging SDK's mark base classes (ImageGear.ART): what every mark shares, its
// bounds, moving, copying, hit testing, drawing and statistics. The real SDK can't be had here;
// this is written from the library's calls and draws plainly with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ImageGear.Core;

namespace ImageGear.ART
{
    public abstract class ImGearARTMark
    {
        /// <summary>The place of a mark held by a rectangle (all but the line and poly marks).</summary>
        internal ImGearRectangle rect;
        ImGearARTMarkStatistics statistics;

        internal ImGearARTMark(ImGearARTMarkType type, IImGearRectangle bounds)
        {
            Type = type;
            Visible = true;
            rect = bounds != null ? new ImGearRectangle(bounds) : new ImGearRectangle();
        }

        public ImGearARTMarkType Type { get; private set; }
        public bool Visible { get; set; }

        /// <summary>A new rectangle each time: callers edit it as a copy.</summary>
        public virtual ImGearRectangle Bounds
        {
            get { return new ImGearRectangle(rect); }
        }

        public ImGearARTMarkStatistics Statistics
        {
            get
            {
                if (statistics == null)
                    statistics = new ImGearARTMarkStatistics(this);
                return statistics;
            }
        }

        /// <summary>A deep copy: the clone shares nothing that can be changed with this mark.</summary>
        public ImGearARTMark Clone()
        {
            ImGearARTMark copy = (ImGearARTMark)MemberwiseClone();
            copy.statistics = null;
            copy.rect = new ImGearRectangle(rect);
            copy.CopyParts();
            return copy;
        }

        public virtual void Move(int dx, int dy)
        {
            rect.Offset(dx, dy);
        }

        /// <summary>Gives the clone its own copies of the parts that a mark can change in place.</summary>
        internal virtual void CopyParts()
        {
        }

        internal void SetX(int value)
        {
            rect.Right += value - rect.Left;
            rect.Left = value;
        }

        internal void SetY(int value)
        {
            rect.Bottom += value - rect.Top;
            rect.Top = value;
        }

        internal void SetWidth(int value)
        {
            rect.Right = rect.Left + value - 1;
        }

        internal void SetHeight(int value)
        {
            rect.Bottom = rect.Top + value - 1;
        }

        /// <summary>The bounds as a drawing rectangle, whatever the sign of their size.</summary>
        internal Rectangle Area
        {
            get
            {
                ImGearRectangle b = Bounds;
                return Rectangle.FromLTRB(Math.Min(b.Left, b.Right), Math.Min(b.Top, b.Bottom),
                    Math.Max(b.Left, b.Right) + 1, Math.Max(b.Top, b.Bottom) + 1);
            }
        }

        /// <summary>Whether the image point lies on the mark.</summary>
        internal virtual bool HitTest(Point point)
        {
            return Area.Contains(point);
        }

        /// <summary>Draws the mark in image coordinates.</summary>
        internal abstract void Draw(Graphics graphics);

        /// <summary>The points where a selected mark shows its handles.</summary>
        internal virtual Point[] Handles
        {
            get
            {
                Rectangle a = Area;
                int cx = (a.Left + a.Right) / 2, cy = (a.Top + a.Bottom) / 2;
                return new Point[]
                {
                    new Point(a.Left, a.Top), new Point(cx, a.Top), new Point(a.Right - 1, a.Top),
                    new Point(a.Left, cy), new Point(a.Right - 1, cy),
                    new Point(a.Left, a.Bottom - 1), new Point(cx, a.Bottom - 1), new Point(a.Right - 1, a.Bottom - 1),
                };
            }
        }

        /// <summary>
        /// The mark's outline for its statistics, in image coordinates; closed tells whether the
        /// outline encloses an area.
        /// </summary>
        internal virtual PointF[] Outline(out bool closed)
        {
            closed = true;
            Rectangle a = Area;
            return new PointF[] { new PointF(a.Left, a.Top), new PointF(a.Right, a.Top), new PointF(a.Right, a.Bottom), new PointF(a.Left, a.Bottom) };
        }
    }

    /// <summary>The base of the marks made of points: lines, rulers, poly marks and curves.</summary>
    public abstract class ImGearARTSelection : ImGearARTMark
    {
        internal List<ImGearPoint> points;

        internal ImGearARTSelection(ImGearARTMarkType type, IEnumerable<ImGearPoint> points)
            : base(type, null)
        {
            this.points = new List<ImGearPoint>(points ?? new ImGearPoint[0]);
        }

        /// <summary>The points that a drag can move, in the order of their ids.</summary>
        public ImGearPoint[] SelectionPoints
        {
            get { return points.ToArray(); }
        }

        public override ImGearRectangle Bounds
        {
            get
            {
                if (points.Count == 0)
                    return new ImGearRectangle();
                ImGearRectangle bounds = new ImGearRectangle(points[0], points[0]);
                foreach (ImGearPoint point in points)
                    bounds.Join(point);
                return bounds;
            }
        }

        public override void Move(int dx, int dy)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = new ImGearPoint(points[i].X + dx, points[i].Y + dy);
        }

        internal override void CopyParts()
        {
            points = new List<ImGearPoint>(points);
        }

        internal void SetPointAt(int index, ImGearPoint point)
        {
            while (points.Count <= index)
                points.Add(point);
            points[index] = point;
        }

        /// <summary>Whether the outline is drawn and measured as a closed figure.</summary>
        internal virtual bool Closed
        {
            get { return false; }
        }

        /// <summary>The width of the drawn line, which widens the band that a click hits.</summary>
        internal virtual int LineWidth
        {
            get { return 1; }
        }

        internal Point[] DrawPoints
        {
            get { return points.ConvertAll(p => new Point(p.X, p.Y)).ToArray(); }
        }

        internal override bool HitTest(Point point)
        {
            double tolerance = LineWidth / 2.0 + 1;
            Point[] p = DrawPoints;
            for (int i = 0; i + 1 < p.Length; i++)
            {
                if (Paint.Distance(point, p[i], p[i + 1]) <= tolerance)
                    return true;
            }
            if (p.Length == 1)
                return Paint.Distance(point, p[0], p[0]) <= tolerance;
            if (Closed && p.Length > 2)
            {
                if (Paint.Distance(point, p[p.Length - 1], p[0]) <= tolerance)
                    return true;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddPolygon(p);
                    return path.IsVisible(point);
                }
            }
            return false;
        }

        internal override Point[] Handles
        {
            get { return DrawPoints; }
        }

        internal override PointF[] Outline(out bool closed)
        {
            closed = Closed;
            return points.ConvertAll(p => new PointF(p.X, p.Y)).ToArray();
        }
    }

    /// <summary>A mark of a kind that the host defines, known by its UserType.</summary>
    public class ImGearARTCustomMark : ImGearARTMark
    {
        internal ImGearARTCustomMark(string userType, IImGearRectangle bounds)
            : base(ImGearARTMarkType.CUSTOM, bounds)
        {
            UserType = userType;
        }

        public string UserType { get; private set; }

        internal override void Draw(Graphics graphics)
        {
            graphics.DrawRectangle(Pens.Black, Area.X, Area.Y, Area.Width - 1, Area.Height - 1);
        }
    }

    /// <summary>
    /// Sizes of a mark in a unit of length, from its geometry and the image's resolution (300 dots
    /// per inch when the image has none).
    /// </summary>
    public class ImGearARTMarkStatistics
    {
        readonly ImGearARTMark mark;
        IImGearResolution resolution;

        internal ImGearARTMarkStatistics(ImGearARTMark mark)
        {
            this.mark = mark;
            Unit = ImGearARTMeasurementUnit.Pixel;
        }

        public ImGearARTMeasurementUnit Unit { get; set; }

        public IImGearResolution Resolution
        {
            set { resolution = value; }
        }

        /// <summary>The length in Unit of one pixel along x and along y.</summary>
        void UnitsPerPixel(out double x, out double y)
        {
            x = y = 1;
            if (Unit == ImGearARTMeasurementUnit.Pixel)
                return;
            ImGearResolution r = new ImGearResolution(300, 1, 300, 1, ImGearResolutionUnits.INCHES);
            if (resolution != null && resolution.Units != ImGearResolutionUnits.NO_ABS && resolution.XNumerator != 0 && resolution.YNumerator != 0)
                r = new ImGearResolution(resolution.XNumerator, resolution.XDenominator, resolution.YNumerator, resolution.YDenominator, resolution.Units);
            r.ConvertUnits(ImGearResolutionUnits.CentimeterResolution);
            double unitsPerCentimeter = (double)Unit.AspectNumerator / Unit.AspectDenominator;
            x = unitsPerCentimeter * r.XDenominator / r.XNumerator;
            y = unitsPerCentimeter * r.YDenominator / r.YNumerator;
        }

        PointF[] Scaled(out bool closed)
        {
            double x, y;
            UnitsPerPixel(out x, out y);
            PointF[] outline = mark.Outline(out closed);
            for (int i = 0; i < outline.Length; i++)
                outline[i] = new PointF((float)(outline[i].X * x), (float)(outline[i].Y * y));
            return outline;
        }

        static double PathLength(PointF[] p, bool closed)
        {
            double length = 0;
            int n = closed ? p.Length : p.Length - 1;
            for (int i = 0; i < n; i++)
            {
                PointF a = p[i], b = p[(i + 1) % p.Length];
                length += Math.Sqrt((double)(b.X - a.X) * (b.X - a.X) + (double)(b.Y - a.Y) * (b.Y - a.Y));
            }
            return length;
        }

        public double BoundsArea
        {
            get
            {
                double x, y;
                UnitsPerPixel(out x, out y);
                return mark.Area.Width * x * mark.Area.Height * y;
            }
        }

        public double BoundsPerimeter
        {
            get
            {
                double x, y;
                UnitsPerPixel(out x, out y);
                return 2 * (mark.Area.Width * x + mark.Area.Height * y);
            }
        }

        public double Area
        {
            get
            {
                bool closed;
                PointF[] p = Scaled(out closed);
                if (!closed)
                    return 0;
                double sum = 0;
                for (int i = 0; i < p.Length; i++)
                {
                    PointF a = p[i], b = p[(i + 1) % p.Length];
                    sum += (double)a.X * b.Y - (double)b.X * a.Y;
                }
                return Math.Abs(sum) / 2;
            }
        }

        public double Perimeter
        {
            get
            {
                bool closed;
                PointF[] p = Scaled(out closed);
                return closed ? PathLength(p, true) : 0;
            }
        }

        public double Length
        {
            get
            {
                bool closed;
                PointF[] p = Scaled(out closed);
                return PathLength(p, closed);
            }
        }
    }

    /// <summary>Drawing helpers shared by the marks.</summary>
    internal static class Paint
    {
        internal static Color ToColor(IImGearRGBQuad color, int alpha)
        {
            if (color == null)
                return Color.Transparent;
            return Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color.Red, color.Green, color.Blue);
        }

        /// <summary>Highlighted marks are drawn half transparent.</summary>
        internal static int Alpha(bool highlight)
        {
            return highlight ? 127 : 255;
        }

        internal static Pen MakePen(IImGearRGBQuad color, int width, ImGearARTPenStyle style, int alpha)
        {
            Pen pen = new Pen(ToColor(color, alpha), Math.Max(1, width));
            switch (style)
            {
                case ImGearARTPenStyle.SolidPen: break;
                case ImGearARTPenStyle.DashPen: pen.DashStyle = DashStyle.Dash; break;
                case ImGearARTPenStyle.DotPen: pen.DashStyle = DashStyle.Dot; break;
                case ImGearARTPenStyle.DashDotPen: pen.DashStyle = DashStyle.DashDot; break;
                case ImGearARTPenStyle.DashDotDotPen: pen.DashStyle = DashStyle.DashDotDot; break;
                default: pen.DashPattern = new float[] { 1 + (int)style - (int)ImGearARTPenStyle.PdfDash1, 2 }; break;
            }
            return pen;
        }

        internal static void Fill(Graphics graphics, IImGearRGBQuad color, int alpha, Rectangle area, bool ellipse)
        {
            if (color == null)
                return;
            using (SolidBrush brush = new SolidBrush(ToColor(color, alpha)))
            {
                if (ellipse)
                    graphics.FillEllipse(brush, area);
                else
                    graphics.FillRectangle(brush, area);
            }
        }

        internal static void Frame(Graphics graphics, Pen pen, Rectangle area, bool ellipse)
        {
            Rectangle r = new Rectangle(area.X, area.Y, area.Width - 1, area.Height - 1);
            if (ellipse)
                graphics.DrawEllipse(pen, r);
            else
                graphics.DrawRectangle(pen, r);
        }

        internal static void Frame(Graphics graphics, ImGearARTBorder border, int alpha, Rectangle area, bool ellipse)
        {
            if (border == null || border.Color == null || border.Width <= 0)
                return;
            using (Pen pen = MakePen(border.Color, border.Width, border.Style, alpha))
                Frame(graphics, pen, area, ellipse);
        }

        internal static Font MakeFont(string name, float size, FontStyle style)
        {
            return new Font(string.IsNullOrEmpty(name) ? "Arial" : name, size > 0 ? size : 10, style);
        }

        internal static void Text(Graphics graphics, string text, string fontName, float fontSize, FontStyle style, IImGearRGBQuad color, Rectangle area, StringFormat format = null)
        {
            if (string.IsNullOrEmpty(text))
                return;
            using (Font font = MakeFont(fontName, fontSize, style))
            using (SolidBrush brush = new SolidBrush(ToColor(color ?? new ImGearRGBQuad(0, 0, 0), 255)))
                graphics.DrawString(text, font, brush, area, format ?? StringFormat.GenericDefault);
        }

        /// <summary>The text of a file, where text names one that exists; else the text itself.</summary>
        internal static string FileText(string text)
        {
            return !string.IsNullOrEmpty(text) && System.IO.File.Exists(text) ? System.IO.File.ReadAllText(text) : text;
        }

        /// <summary>The distance from a point to the segment a-b.</summary>
        internal static double Distance(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double t = dx == 0 && dy == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy);
            t = Math.Max(0, Math.Min(1, t));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>The points of an ellipse inscribed in the area, for measuring it.</summary>
        internal static PointF[] Ellipse(Rectangle area)
        {
            const int n = 360;
            PointF[] p = new PointF[n];
            double cx = area.Left + area.Width / 2.0, cy = area.Top + area.Height / 2.0;
            for (int i = 0; i < n; i++)
            {
                double a = 2 * Math.PI * i / n;
                p[i] = new PointF((float)(cx + area.Width / 2.0 * Math.Cos(a)), (float)(cy + area.Height / 2.0 * Math.Sin(a)));
            }
            return p;
        }
    }
}
