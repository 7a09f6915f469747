// Stand-in for the imaging SDK's rectangle-kind marks (ImageGear.ART): shapes, highlighter,
// redaction, hot spot, button, audio and encryption, each held by its bounds. The real SDK can't
// be had here; this is written from the library's calls and draws plainly with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImageGear.Core;

namespace ImageGear.ART
{
    public class ImGearARTRectangle : ImGearARTMark
    {
        public ImGearARTRectangle(IImGearRectangle rect, IImGearRGBQuad fillColor, IImGearRGBQuad borderColor, ImGearARTPenStyle style, int width, int opacity)
            : base(ImGearARTMarkType.RECTANGLE, rect)
        {
            FillColor = fillColor;
            Border = new ImGearARTBorder(borderColor, width, style);
            Opacity = opacity;
        }

        public ImGearARTBorder Border { get; set; }
        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void CopyParts()
        {
            Border = Border != null ? Border.Copy() : null;
        }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Opacity, Area, false);
            Paint.Frame(graphics, Border, Opacity, Area, false);
        }
    }

    public class ImGearARTEllipse : ImGearARTMark
    {
        public ImGearARTEllipse(IImGearRectangle rect, IImGearRGBQuad fillColor, IImGearRGBQuad borderColor, ImGearARTPenStyle style, int width, int opacity)
            : base(ImGearARTMarkType.ELLIPSE, rect)
        {
            FillColor = fillColor;
            Border = new ImGearARTBorder(borderColor, width, style);
            Opacity = opacity;
        }

        public ImGearARTBorder Border { get; set; }
        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void CopyParts()
        {
            Border = Border != null ? Border.Copy() : null;
        }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Opacity, Area, true);
            Paint.Frame(graphics, Border, Opacity, Area, true);
        }

        internal override PointF[] Outline(out bool closed)
        {
            closed = true;
            return Paint.Ellipse(Area);
        }
    }

    public class ImGearARTFilledRectangle : ImGearARTMark
    {
        public ImGearARTFilledRectangle(IImGearRectangle rect, IImGearRGBQuad fillColor)
            : base(ImGearARTMarkType.FILLED_RECTANGLE, rect)
        {
            FillColor = fillColor;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public bool Highlight { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Paint.Alpha(Highlight), Area, false);
        }
    }

    public class ImGearARTHollowRectangle : ImGearARTMark
    {
        public ImGearARTHollowRectangle(IImGearRectangle rect, IImGearRGBQuad borderColor, int borderWidth, bool highlight)
            : base(ImGearARTMarkType.HOLLOW_RECTANGLE, rect)
        {
            BorderColor = borderColor;
            BorderWidth = borderWidth;
            Highlight = highlight;
        }

        public IImGearRGBQuad BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool Highlight { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Frame(graphics, new ImGearARTBorder(BorderColor, BorderWidth, ImGearARTPenStyle.SolidPen), Paint.Alpha(Highlight), Area, false);
        }
    }

    public class ImGearARTFilledEllipse : ImGearARTMark
    {
        public ImGearARTFilledEllipse(IImGearRectangle rect, IImGearRGBQuad fillColor)
            : base(ImGearARTMarkType.FILLED_ELLIPSE, rect)
        {
            FillColor = fillColor;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public bool Highlight { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Paint.Alpha(Highlight), Area, true);
        }

        internal override PointF[] Outline(out bool closed)
        {
            closed = true;
            return Paint.Ellipse(Area);
        }
    }

    public class ImGearARTHollowEllipse : ImGearARTMark
    {
        public ImGearARTHollowEllipse(IImGearRectangle rect, IImGearRGBQuad borderColor, int borderWidth, bool highlight)
            : base(ImGearARTMarkType.HOLLOW_ELLIPSE, rect)
        {
            BorderColor = borderColor;
            BorderWidth = borderWidth;
            Highlight = highlight;
        }

        public IImGearRGBQuad BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool Highlight { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Frame(graphics, new ImGearARTBorder(BorderColor, BorderWidth, ImGearARTPenStyle.SolidPen), Paint.Alpha(Highlight), Area, true);
        }

        internal override PointF[] Outline(out bool closed)
        {
            closed = true;
            return Paint.Ellipse(Area);
        }
    }

    public class ImGearARTHighlighter : ImGearARTMark
    {
        public ImGearARTHighlighter(IImGearRectangle rect, IImGearRGBQuad fillColor)
            : base(ImGearARTMarkType.HIGHLIGHTER, rect)
        {
            FillColor = fillColor;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Paint.Alpha(true), Area, false);
        }
    }

    public class ImGearARTRedaction : ImGearARTMark
    {
        public ImGearARTRedaction(IImGearRectangle rect, IImGearRGBQuad fillColor)
            : base(ImGearARTMarkType.REDACTION, rect)
        {
            FillColor = fillColor;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, 255, Area, false);
        }
    }

    public class ImGearARTHotSpot : ImGearARTMark
    {
        public ImGearARTHotSpot(IImGearRectangle rect, IImGearRGBQuad fillColor, int opacity)
            : base(ImGearARTMarkType.HOTSPOT, rect)
        {
            FillColor = fillColor;
            Opacity = opacity;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Paint.Fill(graphics, FillColor, Opacity, Area, false);
        }
    }

    public class ImGearARTButton : ImGearARTMark
    {
        ImGearARTButtonState state;

        public ImGearARTButton(IImGearRectangle rect, string text)
            : base(ImGearARTMarkType.BUTTON, rect)
        {
            Text = text;
            FillColor = new ImGearRGBQuad(212, 208, 200);
            TextColor = new ImGearRGBQuad(0, 0, 0);
            FontName = "Arial";
            FontSize = 10;
            Opacity = 255;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public int Opacity { get; set; }
        public ImGearARTButtonState State { set { state = value; } }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal ImGearARTButtonState CurrentState
        {
            get { return state; }
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            Paint.Fill(graphics, FillColor, Opacity, a, false);
            // A pushed button is drawn sunken: dark edges top and left, and its text one pixel lower.
            bool pushed = state == ImGearARTButtonState.Pushed;
            using (Pen light = new Pen(pushed ? Color.DimGray : Color.White), dark = new Pen(pushed ? Color.White : Color.DimGray))
            {
                graphics.DrawLine(light, a.Left, a.Top, a.Right - 1, a.Top);
                graphics.DrawLine(light, a.Left, a.Top, a.Left, a.Bottom - 1);
                graphics.DrawLine(dark, a.Left, a.Bottom - 1, a.Right - 1, a.Bottom - 1);
                graphics.DrawLine(dark, a.Right - 1, a.Top, a.Right - 1, a.Bottom - 1);
            }
            if (pushed)
                a.Offset(1, 1);
            Paint.Text(graphics, Text, FontName, FontSize, FontStyleART, TextColor, a);
        }
    }

    public class ImGearARTAudio : ImGearARTMark
    {
        public ImGearARTAudio(IImGearRectangle rect, string fileName)
            : base(ImGearARTMarkType.AUDIO, rect)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            Paint.Fill(graphics, new ImGearRGBQuad(255, 255, 225), 255, a, false);
            graphics.DrawRectangle(Pens.Black, a.X, a.Y, a.Width - 1, a.Height - 1);
            // A small loudspeaker in the middle of the mark.
            int cx = a.Left + a.Width / 2, cy = a.Top + a.Height / 2;
            graphics.FillPolygon(Brushes.Black, new Point[]
            {
                new Point(cx - 6, cy - 3), new Point(cx - 2, cy - 3), new Point(cx + 3, cy - 7),
                new Point(cx + 3, cy + 7), new Point(cx - 2, cy + 3), new Point(cx - 6, cy + 3),
            });
        }
    }

    /// <summary>
    /// Scrambles the page's pixels under the mark while applied; the pixels it keeps restore them.
    /// </summary>
    public class ImGearARTEncryption : ImGearARTMark
    {
        ImGearPage encryptedPage;
        Rectangle encryptedArea;
        Color[] originalPixels;

        public ImGearARTEncryption(IImGearRectangle rect, string password)
            : base(ImGearARTMarkType.ENCRYPTION, rect)
        {
            Password = password;
        }

        public string Password { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public bool Applied
        {
            get { return encryptedPage != null; }
        }

        internal override void CopyParts()
        {
            // A copy is a new, unapplied mark.
            encryptedPage = null;
            originalPixels = null;
        }

        /// <summary>Scrambles the page's pixels under the mark (applying it anew where it is now).</summary>
        public void Encrypt(ImGearPage page)
        {
            Decrypt();
            Bitmap bitmap = page.DIB.Bitmap;
            Rectangle area = Rectangle.Intersect(Area, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            originalPixels = new Color[area.Width * area.Height];
            Random noise = new Random(Password != null ? Password.Length : 0);
            for (int y = 0; y < area.Height; y++)
            {
                for (int x = 0; x < area.Width; x++)
                {
                    Color c = bitmap.GetPixel(area.Left + x, area.Top + y);
                    originalPixels[y * area.Width + x] = c;
                    bitmap.SetPixel(area.Left + x, area.Top + y, Color.FromArgb(c.A, noise.Next(256), noise.Next(256), noise.Next(256)));
                }
            }
            encryptedPage = page;
            encryptedArea = area;
        }

        /// <summary>Restores the pixels that Encrypt scrambled.</summary>
        public void Decrypt()
        {
            if (encryptedPage == null)
                return;
            Bitmap bitmap = encryptedPage.DIB.Bitmap;
            for (int y = 0; y < encryptedArea.Height; y++)
            {
                for (int x = 0; x < encryptedArea.Width; x++)
                    bitmap.SetPixel(encryptedArea.Left + x, encryptedArea.Top + y, originalPixels[y * encryptedArea.Width + x]);
            }
            encryptedPage = null;
            originalPixels = null;
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            using (Pen pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                graphics.DrawRectangle(pen, a.X, a.Y, a.Width - 1, a.Height - 1);
        }
    }
}
