// Stand-in for the imaging SDK's text marks (ImageGear.ART): text, callout, note, text from file,
// text stamp, typed text, pin-up text and rich text, with their in-place editing on the page view.
// The real SDK can't be had here; this is written from the library's calls and draws plainly
// with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Windows.Forms;

namespace ImageGear.ART
{
    /// <summary>
    /// The edit box that BeginEdit puts over a text mark on the page view; End gives back its text
    /// and removes it.
    /// </summary>
    internal sealed class InPlaceEdit
    {
        TextBoxBase box;
        Control view;

        internal bool Editing
        {
            get { return box != null; }
        }

        internal void Begin(ImGearPageView pageView, ImGearARTMark mark, TextBoxBase editor)
        {
            End();
            Rectangle area = mark.Area;
            area.Offset(pageView.AutoScrollPosition);
            box = editor;
            view = pageView;
            box.Bounds = area;
            pageView.Controls.Add(box);
            box.Show();
            box.Focus();
        }

        /// <summary>Removes the edit box; returns false when no edit was open.</summary>
        internal bool End()
        {
            if (box == null)
                return false;
            view.Controls.Remove(box);
            box = null;
            view = null;
            return true;
        }

        /// <summary>Whether the image point lies on the callout point, kept relative to the mark's corner.</summary>
        internal static bool OnCallout(ImGearARTCallout callout, ImGearRectangle rect, Point point)
        {
            return callout != null && Math.Abs(point.X - rect.Left - callout.X) <= 3 && Math.Abs(point.Y - rect.Top - callout.Y) <= 3;
        }

        /// <summary>Draws the callout's line from the middle of the mark to its point, kept relative to the mark's corner.</summary>
        internal static void DrawCallout(Graphics graphics, ImGearARTCallout callout, ImGearRectangle rect)
        {
            if (callout == null)
                return;
            Point tip = new Point(rect.Left + callout.X, rect.Top + callout.Y);
            using (Pen pen = callout.Line != null ? Paint.MakePen(callout.Line.Color, callout.Line.Width, callout.Line.Style, 255) : new Pen(Color.Black))
                graphics.DrawLine(pen, new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2), tip);
        }

        internal static TextBox Box(string text, string fontName, float fontSize, FontStyle style)
        {
            return new TextBox { Multiline = true, AcceptsReturn = true, Text = text ?? string.Empty, Font = Paint.MakeFont(fontName, fontSize, style) };
        }
    }

    public class ImGearARTText : ImGearARTMark
    {
        InPlaceEdit edit = new InPlaceEdit();
        TextBox box;

        public ImGearARTText(IImGearRectangle rect, string text, IImGearRGBQuad textColor, ImGearARTTextType textType, int unknownInt, IImGearRGBQuad fillColor, ImGearARTBorder border, bool borderShading, int opacity, string fontName, float fontSize, ImGearARTFontStyles fontStyle, ImGearARTPin pin, ImGearARTCallout callout)
            : base(ImGearARTMarkType.TEXT, rect)
        {
            Text = text;
            TextColor = textColor;
            TextType = textType;
            FillColor = fillColor;
            Border = border;
            BorderShading = borderShading;
            Opacity = opacity;
            FontName = fontName;
            FontSize = fontSize;
            FontStyleART = (FontStyle)fontStyle;
            Pin = pin;
            Callout = callout;
            Orientation = ImGearOrientationModes.E0;
        }

        public ImGearAlignmentHModes AlignmentH { get; set; }
        public ImGearAlignmentVModes AlignmentV { get; set; }
        public ImGearARTBorder Border { get; set; }
        public bool BorderShading { get; set; }
        public ImGearARTCallout Callout { get; set; }
        public IImGearRGBQuad FillColor { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public int Opacity { get; set; }
        public ImGearOrientationModes Orientation { get; set; }
        public ImGearARTPin Pin { get; set; }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public ImGearARTTextType TextType { get; set; }
        public int X { get { return rect.Left; } set { SetX(value); } }
        public int Y { get { return rect.Top; } set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public void BeginEdit(ImGearPageView pageView, ImGearPageDisplay display)
        {
            box = InPlaceEdit.Box(Text, FontName, FontSize, FontStyleART);
            edit.Begin(pageView, this, box);
        }

        public void EndEdit(ImGearPageView pageView)
        {
            if (edit.End())
                Text = box.Text;
        }

        internal override void CopyParts()
        {
            edit = new InPlaceEdit();
            Border = Border != null ? Border.Copy() : null;
            Pin = Pin != null ? Pin.Copy() : null;
            Callout = Callout != null ? Callout.Copy() : null;
        }

        internal override bool HitTest(Point point)
        {
            return base.HitTest(point) || InPlaceEdit.OnCallout(Callout, rect, point);
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            InPlaceEdit.DrawCallout(graphics, Callout, rect);
            if (BorderShading)
                Paint.Fill(graphics, new ImGearRGBQuad(128, 128, 128), Opacity, new Rectangle(a.X + 3, a.Y + 3, a.Width, a.Height), false);
            Paint.Fill(graphics, FillColor, Opacity, a, false);
            Paint.Frame(graphics, Border, 255, a, false);
            // The text is laid out by its alignments; a text of type TextFile names the file to show.
            StringFormat format = new StringFormat
            {
                Alignment = (StringAlignment)((int)AlignmentH >> 4),
                LineAlignment = (StringAlignment)AlignmentV,
            };
            if (!edit.Editing)
                Paint.Text(graphics, TextType == ImGearARTTextType.TextFile ? Paint.FileText(Text) : Text, FontName, FontSize, FontStyleART, TextColor, a, format);
            format.Dispose();
            if (Pin != null)
            {
                bool right = Pin.Alignment == ImGearARTPinAlignment.RightTop || Pin.Alignment == ImGearARTPinAlignment.RightBottom;
                bool bottom = Pin.Alignment == ImGearARTPinAlignment.LeftBottom || Pin.Alignment == ImGearARTPinAlignment.RightBottom;
                Paint.Fill(graphics, Pin.Color, 255, new Rectangle(right ? a.Right - 8 : a.Left, bottom ? a.Bottom - 8 : a.Top, 8, 8), true);
            }
        }
    }

    public class ImGearARTTextCallout : ImGearARTMark
    {
        InPlaceEdit edit = new InPlaceEdit();
        TextBox box;

        public ImGearARTTextCallout(IImGearRectangle rect, string text, IImGearRGBQuad textColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle, ImGearARTCallout callout)
            : base(ImGearARTMarkType.TEXT_CALLOUT, rect)
        {
            Text = text;
            TextColor = textColor;
            FontName = fontName;
            FontSize = fontSize;
            FontStyleART = (FontStyle)fontStyle;
            Callout = callout;
        }

        public ImGearARTCallout Callout { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public int X { get { return rect.Left; } set { SetX(value); } }
        public int Y { get { return rect.Top; } set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public void BeginEdit(ImGearPageView pageView, ImGearPageDisplay display)
        {
            box = InPlaceEdit.Box(Text, FontName, FontSize, FontStyleART);
            edit.Begin(pageView, this, box);
        }

        public void EndEdit(ImGearPageView pageView)
        {
            if (edit.End())
                Text = box.Text;
        }

        internal override void CopyParts()
        {
            edit = new InPlaceEdit();
            Callout = Callout != null ? Callout.Copy() : null;
        }

        internal override bool HitTest(Point point)
        {
            return base.HitTest(point) || InPlaceEdit.OnCallout(Callout, rect, point);
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            InPlaceEdit.DrawCallout(graphics, Callout, rect);
            Paint.Fill(graphics, new ImGearRGBQuad(255, 255, 255), 255, a, false);
            graphics.DrawRectangle(Pens.Black, a.X, a.Y, a.Width - 1, a.Height - 1);
            if (!edit.Editing)
                Paint.Text(graphics, Text, FontName, FontSize, FontStyleART, TextColor, a);
        }
    }

    public class ImGearARTNote : ImGearARTMark
    {
        InPlaceEdit edit = new InPlaceEdit();
        TextBox box;

        public ImGearARTNote(IImGearRectangle rect, string text, IImGearRGBQuad textColor, IImGearRGBQuad fillColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle)
            : base(ImGearARTMarkType.TEXT_NOTE, rect)
        {
            Text = text;
            TextColor = textColor;
            FillColor = fillColor;
            FontName = fontName;
            FontSize = fontSize;
            FontStyleART = (FontStyle)fontStyle;
        }

        public IImGearRGBQuad FillColor { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public void BeginEdit(ImGearPageView pageView, ImGearPageDisplay display)
        {
            box = InPlaceEdit.Box(Text, FontName, FontSize, FontStyleART);
            edit.Begin(pageView, this, box);
        }

        public void EndEdit(ImGearPageView pageView)
        {
            if (edit.End())
                Text = box.Text;
        }

        internal override void CopyParts()
        {
            edit = new InPlaceEdit();
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            Paint.Fill(graphics, FillColor, 255, a, false);
            graphics.DrawRectangle(Pens.Black, a.X, a.Y, a.Width - 1, a.Height - 1);
            if (!edit.Editing)
                Paint.Text(graphics, Text, FontName, FontSize, FontStyleART, TextColor, a);
        }
    }

    /// <summary>The shared part of the plain text marks: text from file, text stamp and typed text.</summary>
    public abstract class ImGearARTPlainText : ImGearARTMark
    {
        InPlaceEdit edit = new InPlaceEdit();
        TextBox box;

        internal ImGearARTPlainText(ImGearARTMarkType type, IImGearRectangle rect, string text, IImGearRGBQuad textColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle)
            : base(type, rect)
        {
            Text = text;
            TextColor = textColor;
            FontName = fontName;
            FontSize = fontSize;
            FontStyleART = (FontStyle)fontStyle;
        }

        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public void BeginEdit(ImGearPageView pageView, ImGearPageDisplay display)
        {
            box = InPlaceEdit.Box(Text, FontName, FontSize, FontStyleART);
            edit.Begin(pageView, this, box);
        }

        public void EndEdit(ImGearPageView pageView)
        {
            if (edit.End())
                Text = box.Text;
        }

        internal override void CopyParts()
        {
            edit = new InPlaceEdit();
        }

        internal override void Draw(Graphics graphics)
        {
            if (!edit.Editing)
                Paint.Text(graphics, Shown, FontName, FontSize, FontStyleART, TextColor, Area);
        }

        internal virtual string Shown
        {
            get { return Text; }
        }
    }

    public class ImGearARTTextFromFile : ImGearARTPlainText
    {
        public ImGearARTTextFromFile(IImGearRectangle rect, string text, IImGearRGBQuad textColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle)
            : base(ImGearARTMarkType.TEXT_FROM_FILE, rect, text, textColor, fontName, fontSize, fontStyle)
        {
        }

        /// <summary>Its text names a file, whose text it shows.</summary>
        internal override string Shown
        {
            get { return Paint.FileText(Text); }
        }
    }

    public class ImGearARTTextStamp : ImGearARTPlainText
    {
        public ImGearARTTextStamp(IImGearRectangle rect, string text, IImGearRGBQuad textColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle)
            : base(ImGearARTMarkType.TEXT_STAMP, rect, text, textColor, fontName, fontSize, fontStyle)
        {
        }
    }

    public class ImGearARTTypedText : ImGearARTPlainText
    {
        public ImGearARTTypedText(IImGearRectangle rect, string text, IImGearRGBQuad textColor, string fontName, float fontSize, ImGearARTFontStyles fontStyle)
            : base(ImGearARTMarkType.TYPED_TEXT, rect, text, textColor, fontName, fontSize, fontStyle)
        {
        }
    }

    public class ImGearARTPinUpText : ImGearARTMark
    {
        public ImGearARTPinUpText(IImGearRectangle rect, string text, IImGearRGBQuad textColor)
            : base(ImGearARTMarkType.PINUP_TEXT, rect)
        {
            Text = text;
            TextColor = textColor;
            PinColor = new ImGearRGBQuad(255, 0, 0);
            FontName = "Arial";
            FontSize = 10;
        }

        public string FontName { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyleART { get; set; }
        public IImGearRGBQuad PinColor { get; set; }
        public string Text { get; set; }
        public IImGearRGBQuad TextColor { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            Paint.Fill(graphics, new ImGearRGBQuad(255, 255, 225), 255, a, false);
            graphics.DrawRectangle(Pens.Black, a.X, a.Y, a.Width - 1, a.Height - 1);
            Paint.Fill(graphics, PinColor, 255, new Rectangle(a.Left + a.Width / 2 - 4, a.Top - 4, 8, 8), true);
            Paint.Text(graphics, Text, FontName, FontSize, FontStyleART, TextColor, a);
        }
    }

    /// <summary>
    /// The rich text box of a rich text mark; the RTF toolbar drives it. Mono's RichTextBox keeps no
    /// bullets, paragraph indents or character offsets, selects nothing on Find, reads its own RTF
    /// back (from Rtf or a paste) with one more empty line, and runs plain text together when it is given as RTF; this
    /// control does those plainly. A bullet is a "· " before the paragraph (Mono writes "•" to RTF
    /// wrongly); indents and offsets are kept by paragraph and by character, and not drawn.
    /// </summary>
    public class ImGearARTRichTextControl : RichTextBox
    {
        const string Bullet = "\u00B7 ";
        readonly Dictionary<int, int> indents = new Dictionary<int, int>();
        readonly Dictionary<int, int> offsets = new Dictionary<int, int>();

        public new string Rtf
        {
            get { return base.Rtf; }
            set
            {
                // As the platform's rich text box, which takes RTF only.
                if (!value.TrimStart().StartsWith(@"{\rtf"))
                    throw new ArgumentException("File format is not valid.");
                base.Rtf = value;
                if (Text.EndsWith("\n"))
                {
                    Select(TextLength - 1, 1);
                    SelectedText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Unlike WinForms, where SelectionBullet is paragraph formatting that leaves Text
        /// unchanged, setting it here inserts or removes the two bullet characters in Text itself.
        /// Text, TextLength and every later character position therefore shift by two for each
        /// paragraph that changes.
        /// </summary>
        public new bool SelectionBullet
        {
            get { return string.CompareOrdinal(Text, ParagraphStart(SelectionStart), Bullet, 0, Bullet.Length) == 0; }
            set
            {
                int start = SelectionStart, length = SelectionLength, first = ParagraphStart(start), total = TextLength, atFirst = 0;
                // From the last selected paragraph back, so the earlier starts stay in place.
                for (int p = ParagraphStart(start + Math.Max(length - 1, 0)); ; p = ParagraphStart(p - 1))
                {
                    int before = TextLength;
                    Select(p, 0);
                    if (SelectionBullet && !value)
                        Select(p, Bullet.Length);
                    if (SelectionBullet != value)
                        SelectedText = value ? Bullet : string.Empty;
                    if (p == first)
                    {
                        atFirst = TextLength - before;
                        break;
                    }
                }
                // The selection keeps its text.
                Select(Math.Max(start + atFirst, first), length + TextLength - total - atFirst);
            }
        }

        /// <summary>
        /// In WinForms the indent is paragraph formatting that is drawn and written into Rtf. Here
        /// it lives only in this control's dictionary, keyed by paragraph number, so it never
        /// reaches Rtf. It is not carried when a mark stores Control.Rtf at the end of an edit.
        /// </summary>
        public new int SelectionIndent
        {
            get { return Kept(indents, Paragraph(SelectionStart)); }
            set
            {
                for (int p = Paragraph(SelectionStart); p <= Paragraph(SelectionStart + SelectionLength); p++)
                    indents[p] = value;
            }
        }

        /// <summary>
        /// As with indents, the offset is kept in the dictionary, keyed by character index, unlike
        /// WinForms, which raises or lowers the characters and writes the offset into Rtf. A stored
        /// offset stays on its index when text is inserted before it.
        /// </summary>
        public new int SelectionCharOffset
        {
            get { return Kept(offsets, SelectionStart); }
            set
            {
                for (int i = SelectionStart; i < SelectionStart + Math.Max(SelectionLength, 1); i++)
                    offsets[i] = value;
            }
        }

        public new void Paste()
        {
            int length = TextLength - SelectionLength + Clipboard.GetText().Length;
            base.Paste();
            if (TextLength == length + 1 && SelectionStart < TextLength && Text[SelectionStart] == '\n')
            {
                Select(SelectionStart, 1);
                SelectedText = string.Empty;
            }
        }

        public new int Find(string str, int start, RichTextBoxFinds options)
        {
            if (start < 0 || start > TextLength)
                throw new ArgumentOutOfRangeException("start");
            int at = base.Find(str, start, options);
            if (at >= 0)
                Select(at, str.Length);
            return at;
        }

        int ParagraphStart(int index)
        {
            return index <= 0 ? 0 : Text.LastIndexOf('\n', Math.Min(index, TextLength) - 1) + 1;
        }

        int Paragraph(int index)
        {
            int n = 0;
            for (int i = 0; i < Math.Min(index, TextLength); i++)
                if (Text[i] == '\n')
                    n++;
            return n;
        }

        static int Kept(Dictionary<int, int> values, int key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }
    }

    public class ImGearARTRichText : ImGearARTMark
    {
        InPlaceEdit edit = new InPlaceEdit();
        string rtf;

        public ImGearARTRichText(IImGearRectangle rect, string rtf, IImGearRGBQuad fillColor, ImGearARTBorder border, int opacity)
            : base(ImGearARTMarkType.RICH_TEXT, rect)
        {
            this.rtf = rtf;
            FillColor = fillColor;
            Border = border;
            Opacity = opacity;
            Control = new ImGearARTRichTextControl();
        }

        public ImGearARTBorder Border { get; set; }

        /// <summary>The edit control, which exists from the mark's creation.</summary>
        public ImGearARTRichTextControl Control { get; private set; }
        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; }
        public ImGearOrientationModes Orientation { set { } }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        public string Rtf
        {
            get { return edit.Editing ? Control.Rtf : rtf; }
            set
            {
                rtf = value;
                if (edit.Editing)
                    Control.Rtf = value;
            }
        }

        public void BeginEdit(ImGearPageView pageView, ImGearPageDisplay display)
        {
            if (!string.IsNullOrEmpty(rtf))
                Control.Rtf = rtf;
            edit.Begin(pageView, this, Control);
        }

        public void EndEdit(ImGearPageView pageView)
        {
            if (edit.End())
                rtf = Control.Rtf;
        }

        internal override void CopyParts()
        {
            edit = new InPlaceEdit();
            Border = Border != null ? Border.Copy() : null;
            Control = new ImGearARTRichTextControl();
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            Paint.Fill(graphics, FillColor, Opacity, a, false);
            Paint.Frame(graphics, Border, 255, a, false);
            if (edit.Editing || string.IsNullOrEmpty(rtf))
                return;
            // The RTF is drawn as its plain text.
            using (RichTextBox reader = new RichTextBox { Rtf = rtf })
                Paint.Text(graphics, reader.Text, reader.Font.Name, reader.Font.Size, reader.Font.Style, new ImGearRGBQuad(0, 0, 0), a);
        }
    }
}
