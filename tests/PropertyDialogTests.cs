/*
 * Tests the ART property dialog with xUnit. Some tests open the dialog by double-click or context
 * menu inside a live Host and act on it from a timer that fires inside its modal loop. Others
 * construct the dialog directly for a mark and read its private controls by reflection. A failure
 * raised inside a timer callback is stored in one field and rethrown by Check after the modal call
 * returns, so each WhenDialogOpen must be followed by the gesture that opens the dialog and then
 * by Check. The remaining tests call the dialog's static colour and opacity setters and the
 * measurement-unit converter directly, using a table built by Kinds that holds one mark per kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;
using ImageGear.Display;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class PropertyDialogTests
    {
        /// <summary>
        /// Short factories keep the long mark table in Kinds readable.
        /// </summary>
        static ImGearRGBQuad Q(int r, int g, int b) { return new ImGearRGBQuad(r, g, b); }
        static ImGearPoint P(int x, int y) { return new ImGearPoint(x, y); }
        /// <summary>
        /// box spans x 20 to 119 and y 30 to 79, which is width 100 and height 50. corners lists
        /// that same rectangle's four corners clockwise from top left, so polygon marks and
        /// rectangle marks in the tests cover one area.
        /// </summary>
        static readonly ImGearRectangle box = new ImGearRectangle(20, 30, 100, 50);
        static readonly ImGearPoint[] corners = { P(20, 30), P(119, 30), P(119, 79), P(20, 79) };

        /// <summary>
        /// Holds the first exception raised inside a dialog callback; later ones are dropped so the
        /// earliest cause is reported. xUnit creates a new instance for each test, so the field
        /// starts null in every test.
        /// </summary>
        Exception failure;

        /// <summary>
        /// Acts on the first shown form that matches, from a timer that ticks inside the form's
        /// modal loop; a failure closes the form and is rethrown by Check.
        /// </summary>
        void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            // Polls every 50 ms because the form only appears after the caller's gesture has
            // entered a modal loop, and that loop is what pumps the timer's ticks.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The Visible filter skips forms that exist but are not shown, and the first
                // matching form wins.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                // Disposing the timer before act makes the callback one-shot, so a slow act, or a
                // nested modal box that act opens, cannot make this tick handler run again for the
                // same form.
                timer.Dispose();
                // On failure the form is closed so its modal loop ends and the test does not hang;
                // the exception is kept for Check instead of being thrown inside the message loop.
                try { act(form); }
                catch (Exception x) { failure = failure ?? x; form.Close(); }
            };
            timer.Start();
        }

        void WhenDialogOpen(Action<ImGearARTPropertyDialog> act)
        {
            // Matches by type, so the first visible property dialog of any mark is taken.
            WhenOpen(f => f is ImGearARTPropertyDialog, f => act((ImGearARTPropertyDialog)f));
        }

        void Check()
        {
            // Wraps the stored exception rather than rethrowing it, so the original stack trace
            // survives as InnerException.
            if (failure != null)
                throw new Exception("in the dialog", failure);
        }

        static T Get<T>(Form dialog, string name)
        {
            // The lookup is on ImGearARTPropertyDialog itself, so only private fields declared in
            // that class are found, not fields of its base classes.
            return (T)typeof(ImGearARTPropertyDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        static string Tabs(Form dialog)
        {
            // Tab captions in tab order joined by single spaces, e.g. "Shape Color Statistics" for
            // a rectangle.
            return string.Join(" ", Get<TabControl>(dialog, "tabAttrs").TabPages.Cast<TabPage>().Select(p => p.Text));
        }

        /// <summary>What a control shows: a button its colour, a box its text or value.</summary>
        static string Shown(Form dialog, string name)
        {
            Control c = Get<Control>(dialog, name);
            // A button's colour is its back colour rendered by ColorTranslator.ToHtml, which the
            // tests compare with #RRGGBB strings such as #010203.
            if (c is Button) return ColorTranslator.ToHtml(c.BackColor);
            if (c is NumericUpDown) return ((NumericUpDown)c).Value.ToString();
            // Convert.ToString gives the selected item's ToString, so a list is compared by its
            // display text.
            if (c is ComboBox) return Convert.ToString(((ComboBox)c).SelectedItem);
            if (c is CheckBox) return ((CheckBox)c).Checked.ToString();
            if (c is TrackBar) return ((TrackBar)c).Value.ToString();
            return c.Text;
        }

        /// <summary>The texts a form shows: its controls' and, as Mono's message box draws its own, its string fields.</summary>
        internal static string Said(Form form)
        {
            // Only string fields declared on the form's own runtime type are read, and null values
            // are dropped by OfType<string> below.
            IEnumerable<object> fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form));
            // Joined with | so a test can search all of a box's text at once with Contains.
            return string.Join("|", form.Controls.Cast<Control>().Select(c => c.Text).Concat(fields.OfType<string>()));
        }

        /// <summary>
        /// The first click selects the mark, then a press reported with a count of 2 acts as the
        /// double click, and the release ends the gesture.
        /// </summary>
        static void DoubleClick(Host host, int x, int y)
        {
            host.Click(x, y);
            host.Press(x, y, MouseButtons.Left, 2);
            host.Release(x, y);
        }

        [Fact]
        public void DoubleClickOrPropertiesOpensTheDialogWhoseChangesShowAtOnceAndOnlyCloseReportsAChange()
        {
            using (Host host = new Host())
            {
                // Records the reason for every modification the toolbar reports, to show that only
                // the close button reports one.
                List<ImGearARTModifyReason> reasons = new List<ImGearARTModifyReason>();
                host.Annotator.ToolBar.NotifyModifyMark = (page, m, reason) => reasons.Add(reason);
                int draws = 0;
                // Counts redraws, so the test can show that each change repaints the view while
                // the dialog is still open.
                host.View.AfterDrawEvent += (s, e) => draws++;
                host.Choose("btnRectangle");
                host.Drag(20, 30, 119, 79);
                // The drag from (20,30) to (119,79) makes the page's first mark, covering the same
                // area as box.
                ImGearARTRectangle mark = (ImGearARTRectangle)host.ArtPage.MarkGet(0);

                // Registered before the double click, because that click blocks inside the
                // dialog's modal loop until this callback closes it.
                WhenDialogOpen(dialog =>
                {
                    Assert.Equal("Rectangle Properties", dialog.Text);
                    Assert.Equal("Shape Color Statistics", Tabs(dialog));
                    // The defaults of a freshly drawn rectangle: width 1, a solid pen, a black
                    // border, a red fill and opacity 127.
                    Assert.Equal(new[] { "1", "Solid", "#000000", "#FF0000", "127" }, new[] { "numWidth", "comboStyle", "btnColor1", "btnColor2", "trackOpacity" }.Select(n => Shown(dialog, n)));
                    int before = draws;
                    Get<NumericUpDown>(dialog, "numWidth").Value = 4;
                    Get<CheckBox>(dialog, "chkNoColor2").Checked = true;
                    // Both changes reach the mark at once, before the dialog closes; ticking
                    // chkNoColor2 sets the fill colour to null.
                    Assert.Equal(4, mark.Border.Width);
                    Assert.Null(mark.FillColor);
                    // Two changes were made, so there must be at least two redraws.
                    Assert.True(draws >= before + 2);
                    // The close button is what produces the single ATTRIBUTE_CHANGE asserted after
                    // the dialog returns.
                    Get<Button>(dialog, "btnClose").PerformClick();
                });
                // (60,50) lies inside the rectangle drawn above.
                DoubleClick(host, 60, 50);
                // Runs once the dialog's modal loop has returned and surfaces any assertion that
                // failed inside it.
                Check();
                Assert.Equal(ImGearARTModifyReason.ATTRIBUTE_CHANGE, Assert.Single(reasons));

                // Closing by the title bar keeps the changes made but reports nothing.
                WhenDialogOpen(dialog =>
                {
                    Get<CheckBox>(dialog, "chkVisible").Checked = false;
                    dialog.Close();
                });
                // The second way into the dialog is the mark's Properties entry in the context
                // menu.
                host.ChooseFromContextMenu(60, 50, "Properties");
                Check();
                Assert.False(mark.Visible);
                // Still one reason, so closing by the title bar added none.
                Assert.Single(reasons);
            }
        }

        /// <summary>A mark of each kind that the dialog handles, made through the page's API.</summary>
        static Dictionary<ImGearARTMarkType, ImGearARTMark> Kinds()
        {
            // Colour (1,2,3) shows on a button as #010203, which the rows of
            // EveryKindOpensWithItsTabsAndShowsItsValues look for.
            ImGearRGBQuad c = Q(1, 2, 3);
            ImGearARTPenStyle solid = ImGearARTPenStyle.SolidPen;
            ImGearARTFontStyles regular = ImGearARTFontStyles.Regular;
            // Each mark is built with values that differ from the dialog's defaults, so a row can
            // prove the dialog read them, e.g. the rectangle's dash pen, the hollow rectangle's
            // width 5, the ruler's label "mm" and the image's fit-to-height mode.
            ImGearARTMark[] marks =
            {
                new ImGearARTRectangle(box, c, c, ImGearARTPenStyle.DashPen, 3, 127), new ImGearARTEllipse(box, null, c, solid, 2, 127), new ImGearARTPolygon(corners, c, c, solid, 2, 90),
                new ImGearARTFilledRectangle(box, c) { Highlight = true }, new ImGearARTHollowRectangle(box, c, 5, false), new ImGearARTFilledEllipse(box, c),
                new ImGearARTHollowEllipse(box, c, 2, false), new ImGearARTFilledPolygon(corners, c), new ImGearARTHollowPolygon(corners, c, 6, false),
                new ImGearARTHighlighter(box, c), new ImGearARTRedaction(box, c),
                new ImGearARTLine(P(20, 30), P(120, 80), c, solid, 1, 127) { EndHeadType = ImGearARTLineHeadType.Open }, new ImGearARTPolyline(corners, c, solid, 1, 127, true),
                new ImGearARTArrow(P(20, 30), P(120, 80), c, 1, false), new ImGearARTFreeLine(corners, c, 3, false, false),
                new ImGearARTRuler(P(20, 30), P(120, 80), c) { Label = "mm" }, new ImGearARTPolyRuler(corners, c) { Label = "%d ft" },
                new ImGearARTProtractor(P(20, 30), P(70, 80), P(120, 30), c) { ArcRadius = 33 }, new ImGearARTCurve(corners, c, solid, 1, 0.25f, 127),
                new ImGearARTPoint(P(50, 50), c, 7, 127), new ImGearARTButton(box, "Go"), new ImGearARTHotSpot(box, c, 60),
                new ImGearARTText(box, "hi", c, ImGearARTTextType.TextDirect, -1, c, new ImGearARTBorder(c, 2, ImGearARTPenStyle.DotPen), false, 127, "Arial", 12, regular,
                    new ImGearARTPin(c, ImGearARTPinAlignment.RightTop), new ImGearARTCallout(ImGearARTCalloutType.Line, 10, 90)),
                new ImGearARTTextCallout(box, "co", c, "Arial", 12, regular, new ImGearARTCallout(ImGearARTCalloutType.Triangle, 10, 90)),
                new ImGearARTNote(box, "note", c, c, "Arial", 12, regular), new ImGearARTTypedText(box, "typed", c, "Arial", 12, regular),
                new ImGearARTTextStamp(box, "stamp", c, "Arial", 12, regular), new ImGearARTPinUpText(box, "pin", c),
                new ImGearARTTextFromFile(box, "notes.txt", c, "Arial", 12, regular), new ImGearARTRichText(box, "", c, new ImGearARTBorder(c, 1, solid), 127),
                new ImGearARTImage(box) { FitMode = ImGearFitModes.FitToHeight }, new ImGearARTImageEmb(box) { Orientation = ImGearOrientationModes.E90 },
                new ImGearARTImageRef(box, "pic.png") { AlignmentH = ImGearAlignmentHModes.Right }, new ImGearARTAudio(box, "bell.wav"), new ImGearARTEncryption(box, "secret"),
            };
            // Keyed by mark type. Two marks of one type would make ToDictionary throw, so the
            // table holds one mark per kind.
            return marks.ToDictionary(m => m.Type);
        }

        static ImGearARTMarkType Kind(string name)
        {
            // Rows spell kinds as enum member names; a misspelt name makes Enum.Parse throw
            // ArgumentException.
            return (ImGearARTMarkType)Enum.Parse(typeof(ImGearARTMarkType), name);
        }

        [Fact]
        public void EveryKindOpensWithItsTabsAndShowsItsValues()
        {
            // The kind, its title, its tabs (S, C, T and M stand for the common sets), and a control with what it must show.
            string[] rows =
            {
                "RECTANGLE/Rectangle/S/comboStyle/Dash",
                "ELLIPSE/Ellipse/S/chkNoColor2/True",
                "POLYGON/Polygon/S/trackOpacity/90",
                "FILLED_RECTANGLE/Filled Rectangle/C/trackOpacity/0",
                "HOLLOW_RECTANGLE/Hollow Rectangle/S/numWidth/5",
                "FILLED_ELLIPSE/Filled Ellipse/C/btnColor1/#010203",
                "HOLLOW_ELLIPSE/Hollow Ellipse/S/trackOpacity/1",
                "FILLED_POLYGON/Filled Polygon/C/btnColor1/#010203",
                "HOLLOW_POLYGON/Hollow Polygon/S/numWidth/6",
                "HIGHLIGHTER/Highlighter/C/btnColor1/#010203",
                "REDACTION/Redaction/C/btnColor1/#010203",
                "LINE/Line/S/comboEnd/Open",
                "POLYLINE/Polyline/S/chkClosed/True",
                "ARROW/Arrow/S/numStartLen/15",
                "FREEHAND_LINE/Freehand Line/S/numWidth/3",
                "RULER/Ruler/M/comboMeasurementUnits/Millimeter",
                "POLYRULER/Polyline Ruler/M/comboMeasurementUnits/Foot",
                "PROTRACTOR/Protractor/M/numMeasure1/33",
                "CURVE/Curve/S/numStartLen/25.00",
                "POINT/Point/S/numWidth/7",
                "BUTTON/Button/T/txtText/Go",
                "HOTSPOT/HotSpot/C/trackOpacity/60",
                "TEXT/Text/Font Text Shape Color Pin Layout Callout Statistics/comboPinAlign/Right Top",
                "TEXT_CALLOUT/Callout Text/Font Text Color Callout Statistics/comboCalloutType/Triangle",
                "TEXT_NOTE/Attach-A-Note/T/txtText/note",
                "TYPED_TEXT/Typed Text/T/txtText/typed",
                "TEXT_STAMP/Text Stamp/T/txtText/stamp",
                "PINUP_TEXT/Pin-Up Text/T/btnColor2/#FF0000",
                "TEXT_FROM_FILE/Text From File/Font Color File Statistics/txtFileName/notes.txt",
                "RICH_TEXT/Rich-Text/RTF S/btnColor2/#010203",
                "IMAGE/Image/Image File Statistics/comboImageFitMode/Fit To Height",
                "IMAGE_EMBEDDED/Embedded Image/Image Statistics/comboImageOrientation/Right Top (Rotated 90)",
                "IMAGE_REFERENCE/Image Reference/Image File Statistics/comboImageAlign/Right",
                "AUDIO/Audio/File Statistics/txtFileName/bell.wav",
                "ENCRYPTION/Encryption/Password Statistics/txtPassword/secret",
            };
            // Expands the tab-set shorthands. A token that is not in the map, such as Font, Pin or
            // RTF, is kept as written.
            Dictionary<string, string> sets = new Dictionary<string, string> { { "C", "Color Statistics" }, { "S", "Shape Color Statistics" }, { "T", "Font Text Color Statistics" }, { "M", "Font Shape Color Measure Statistics" } };
            Dictionary<ImGearARTMarkType, ImGearARTMark> kinds = Kinds();
            using (Host host = new Host())
            {
                // Each row splits on / into kind, title, tab list, control name and expected text;
                // none of these contain a slash.
                foreach (string[] row in rows.Select(r => r.Split('/')))
                {
                    // The dialog is constructed but not shown, so no modal loop or timer is
                    // needed; disposing it after each row keeps one dialog alive at a time.
                    using (ImGearARTPropertyDialog dialog = new ImGearARTPropertyDialog(host.View, kinds[Kind(row[0])]))
                    {
                        Assert.Equal(row[1] + " Properties", dialog.Text);
                        // E.g. "RTF S" becomes "RTF Shape Color Statistics" and "C" becomes "Color
                        // Statistics".
                        Assert.Equal(string.Join(" ", row[2].Split(' ').Select(t => sets.ContainsKey(t) ? sets[t] : t)), Tabs(dialog));
                        // FILLED_RECTANGLE shows opacity 0 because it was built with Highlight
                        // set, which is the reverse of the mapping that SetMarkOpacity applies in
                        // OpacityPassesThroughUncheckedOrBecomesHighlightExactlyAtZero.
                        Assert.Equal(row[4], Shown(dialog, row[3]));
                        // Play hands the file to the sound player (the stand-in for winmm.dll).
                        if (row[0] == "AUDIO")
                            Get<Button>(dialog, "btnFileAction").PerformClick();
                    }
                }
            }
        }

        [Fact]
        public void TheStatisticsTabRecomputesInTheUnitChosenInItsList()
        {
            using (Host host = new Host())
            {
                host.Choose("btnRectangle");
                host.Drag(20, 30, 119, 79);
                WhenDialogOpen(dialog =>
                {
                    string[] boxes = { "txtBoundsArea", "txtBoundsPerimeter", "txtArea", "txtPerimeter", "txtLength" };
                    // In pixels the 100 by 50 rectangle has area 5000 and perimeter 300; for this
                    // mark the area, perimeter and length boxes match the bounding-box values.
                    Assert.Equal(new[] { "5000", "300", "5000", "300", "300" }, boxes.Select(n => Shown(dialog, n)));
                    Get<ComboBox>(dialog, "comboStatMeasurementUnit").SelectedItem = ImGearARTMeasurementUnit.Centimeter;
                    // The page states no resolution: 300 dots per inch.
                    double cm = 2.54 / 300;
                    // One pixel is 2.54 / 300 ≈ 0.008467 cm, so the area is 0.8467 × 0.4233 ≈
                    // 0.3584 cm² and the 300-pixel perimeter is exactly 2.54 cm; each value is
                    // compared to six decimal places.
                    double[] expected = { 100 * cm * 50 * cm, 300 * cm, 100 * cm * 50 * cm, 300 * cm, 300 * cm };
                    for (int i = 0; i < boxes.Length; i++)
                        Assert.Equal(expected[i], double.Parse(Shown(dialog, boxes[i])), 6);
                    dialog.Close();
                });
                DoubleClick(host, 60, 50);
                Check();
                // The unit chosen in the statistics list is stored on the mark and stays after the
                // dialog closes.
                Assert.Same(ImGearARTMeasurementUnit.Centimeter, host.ArtPage.MarkGet(0).Statistics.Unit);
            }
        }

        [Fact]
        public void ChoosingARulersUnitRelabelsItAndScalesItsDrawnLength()
        {
            using (Host host = new Host())
            {
                host.Choose("btnRuler");
                // The drag spans 150 by 100 pixels, so the measure is sqrt(150² + 100²) =
                // sqrt(32500) ≈ 180.28 px.
                host.Drag(20, 30, 170, 130);
                ImGearARTRuler ruler = (ImGearARTRuler)host.ArtPage.MarkGet(0);
                Assert.Equal("180.28 px", ruler.Measure);
                int draws = 0;
                host.View.AfterDrawEvent += (s, e) => draws++;
                WhenDialogOpen(dialog =>
                {
                    Assert.Equal("Pixel", Shown(dialog, "comboMeasurementUnits"));
                    Get<ComboBox>(dialog, "comboMeasurementUnits").SelectedItem = ImGearARTMeasurementUnit.Inch;
                    // Choosing a unit redraws the ruler while the dialog is still open.
                    Assert.True(draws > 0);
                    dialog.Close();
                });
                DoubleClick(host, 95, 80);
                Check();
                // 300 dots per inch are 118 whole pixels per centimetre: 180.28 * 50 / (127 * 118).
                Assert.Equal("%d in", ruler.Label);
                Assert.Equal("0.60 in", ruler.Measure);
            }
        }

        [Fact]
        public void AnImageMarksAspectRatioLeftEmptyOrNegativeIsRefusedAndTheDialogStaysOpen()
        {
            using (Host host = new Host())
            {
                // Added through the page's API rather than drawn, so its aspect ratio starts at 1.
                ImGearARTImage image = new ImGearARTImage(box);
                host.ArtPage.AddMark(image, ImGearARTCoordinatesType.IMAGE_COORDINATES);
                List<string> messages = new List<string>();
                WhenDialogOpen(dialog =>
                {
                    TextBox aspect = Get<TextBox>(dialog, "txtImageAspect");
                    // Empty, negative and non-numeric input each bring up an Input Error box,
                    // while the mark keeps ratio 1 and the dialog stays open.
                    foreach (string typed in new[] { "", "-2", "x" })
                    {
                        // Registered before each assignment, because setting Text validates at
                        // once and the message box's modal loop runs inside that setter.
                        WhenOpen(f => f.Text == "Input Error", message =>
                        {
                            messages.Add(Said(message));
                            message.Close();
                        });
                        aspect.Text = typed;
                        Assert.Equal(1, image.AspectRatio);
                        Assert.True(dialog.Visible);
                    }
                    // A positive fractional value is taken as typed.
                    aspect.Text = "2.5";
                    Assert.Equal(2.5, image.AspectRatio);
                    dialog.Close();
                });
                DoubleClick(host, 60, 50);
                Check();
                // One message for each rejected input.
                Assert.Equal(3, messages.Count);
                Assert.All(messages, m => Assert.Contains("Invalid format! Must be positive integer value.", m));
            }
        }

        [Fact]
        public void EachColourSlotLandsOnItsKindsOwnPropertyAndOtherKindsAreLeftAlone()
        {
            Dictionary<ImGearARTMarkType, ImGearARTMark> kinds = Kinds();
            // The five colour setters are numbered 0 to 4 in the rows below, and the assertion
            // message counts them from 1.
            Action<ImGearARTMark, Color>[] slots = { ARTPropertyDialogPrv.SetMarkColor1, ARTPropertyDialogPrv.SetMarkColor2, ARTPropertyDialogPrv.SetMarkColor3, ARTPropertyDialogPrv.SetMarkColor4, ARTPropertyDialogPrv.SetMarkCalloutColor };
            // Each slot, where it lands, and the kinds that take it there.
            var rows = new[]
            {
                Tuple.Create(0, "Border.Color", "RECTANGLE ELLIPSE POLYGON TEXT RICH_TEXT"),
                Tuple.Create(0, "FillColor", "BUTTON HOTSPOT FILLED_RECTANGLE HIGHLIGHTER REDACTION FILLED_ELLIPSE FILLED_POLYGON TEXT_NOTE"),
                Tuple.Create(0, "BorderColor", "HOLLOW_RECTANGLE HOLLOW_ELLIPSE HOLLOW_POLYGON"),
                Tuple.Create(0, "Color", "LINE ARROW POLYLINE FREEHAND_LINE RULER POLYRULER PROTRACTOR POINT CURVE"),
                Tuple.Create(0, "TextColor", "TEXT_CALLOUT TEXT_FROM_FILE TEXT_STAMP TYPED_TEXT PINUP_TEXT"),
                Tuple.Create(1, "FillColor", "RECTANGLE ELLIPSE POLYGON TEXT RICH_TEXT"),
                Tuple.Create(1, "TextColor", "BUTTON TEXT_NOTE"),
                Tuple.Create(1, "HeadFillColor", "LINE POLYLINE"),
                Tuple.Create(1, "PinColor", "PINUP_TEXT"),
                Tuple.Create(2, "TextColor", "TEXT"),
                Tuple.Create(3, "Pin.Color", "TEXT"),
                Tuple.Create(4, "Callout.Line.Color", "TEXT TEXT_CALLOUT"),
            };
            foreach (var row in rows)
            {
                foreach (string name in row.Item3.Split(' '))
                {
                    ImGearARTMark mark = kinds[Kind(name)];
                    // Alpha 9 is passed in, but only red, green and blue are compared.
                    slots[row.Item1](mark, Color.FromArgb(9, 10, 20, 30));
                    // Follows a dotted property path: "Callout.Line.Color" reads mark.Callout,
                    // then its Line, then that object's Color.
                    IImGearRGBQuad colour = (IImGearRGBQuad)row.Item2.Split('.').Aggregate((object)mark, (o, p) => o.GetType().GetProperty(p).GetValue(o));
                    Assert.True(new[] { 10, 20, 30 }.SequenceEqual(new[] { colour.Red, colour.Green, colour.Blue }), name + " slot " + (row.Item1 + 1));
                }
            }
            // A slot that a kind lacks changes nothing, even where the kind has a colour.
            ImGearARTFilledRectangle filled = (ImGearARTFilledRectangle)kinds[ImGearARTMarkType.FILLED_RECTANGLE];
            // Slots 2 to 5 given black leave the filled rectangle's fill at red 10, the value slot
            // 1 set in the loop above.
            foreach (Action<ImGearARTMark, Color> slot in slots.Skip(1))
                slot(filled, Color.Black);
            Assert.Equal(10, filled.FillColor.Red);
            // Kinds that have no colour property take slot 1 without throwing; nothing else is
            // checked for them.
            foreach (ImGearARTMark mark in new ImGearARTMark[] { kinds[ImGearARTMarkType.AUDIO], kinds[ImGearARTMarkType.IMAGE], kinds[ImGearARTMarkType.ENCRYPTION] })
                slots[0](mark, Color.Black);
        }

        [Fact]
        public void OpacityPassesThroughUncheckedOrBecomesHighlightExactlyAtZero()
        {
            Dictionary<ImGearARTMarkType, ImGearARTMark> kinds = Kinds();
            // These kinds have an Opacity property, and the setter copies the value without
            // clamping, so 300 stays 300.
            foreach (string name in "BUTTON HOTSPOT RECTANGLE ELLIPSE LINE POLYLINE POLYGON TEXT RULER POLYRULER PROTRACTOR RICH_TEXT POINT CURVE".Split(' '))
            {
                ImGearARTMark mark = kinds[Kind(name)];
                ARTPropertyDialogPrv.SetMarkOpacity(mark, 300);
                Assert.True(300 == (int)mark.GetType().GetProperty("Opacity").GetValue(mark), name);
            }
            // These kinds have Highlight instead: opacity 0 turns it on and any other value turns
            // it off, so the sequence 0, 1, 0, 127 gives true, false, true, false.
            foreach (string name in "FILLED_RECTANGLE HOLLOW_RECTANGLE FILLED_ELLIPSE HOLLOW_ELLIPSE ARROW FREEHAND_LINE FILLED_POLYGON HOLLOW_POLYGON".Split(' '))
            {
                ImGearARTMark mark = kinds[Kind(name)];
                // Select is lazy, so the setter runs in order while SequenceEqual enumerates the
                // sequence.
                var seen = new[] { 0, 1, 0, 127 }.Select(opacity =>
                {
                    ARTPropertyDialogPrv.SetMarkOpacity(mark, opacity);
                    return (bool)mark.GetType().GetProperty("Highlight").GetValue(mark);
                });
                Assert.True(new[] { true, false, true, false }.SequenceEqual(seen), name);
            }
            // Kinds with neither are left alone.
            ARTPropertyDialogPrv.SetMarkOpacity(kinds[ImGearARTMarkType.HIGHLIGHTER], 0);
            // This passes as long as no exception is thrown; nothing is asserted about either
            // mark.
            ARTPropertyDialogPrv.SetMarkOpacity(kinds[ImGearARTMarkType.TEXT_NOTE], 0);
        }

        static int[] Ratios(IImGearResolution resolution, ImGearARTMeasurementUnit unit)
        {
            // Runs the converter for one resolution and unit and returns the x and y ratios as
            // numerator-denominator pairs, read only after Apply.
            MeasurementUnitConverter converter = new MeasurementUnitConverter();
            converter.Resolution = resolution;
            converter.Unit = unit;
            converter.Apply();
            return new[] { converter.AspectNumeratorX, converter.AspectDenominatorX, converter.AspectNumeratorY, converter.AspectDenominatorY };
        }

        [Fact]
        public void TheConverterTakes300DotsPerInchForAnEmptyResolutionAndKeepsTheAspectOfARelativeOne()
        {
            // Worked cases: 600 dots per inch in x, twice y, is 236.22 per cm, rounded to 236.
            // 254/1 dots per inch is 100 per cm, and 1016/10 = 101.6 dots per inch is exactly 40
            // per cm.
            ImGearARTMeasurementUnit cm = ImGearARTMeasurementUnit.Centimeter;
            // 300 dots per inch are 118.11 per centimetre, rounded to 118.
            Assert.Equal(new[] { 1, 118, 1, 118 }, Ratios(new ImGearResolution(0, 1, 0, 1, ImGearResolutionUnits.NO_ABS), cm));
            // A relative resolution keeps its aspect with y at 300 dots per inch.
            Assert.Equal(new[] { 1, 236, 1, 118 }, Ratios(new ImGearResolution(2, 1, 1, 1, ImGearResolutionUnits.NO_ABS), cm));
            // An absolute one is taken as it is.
            Assert.Equal(new[] { 1, 100, 1, 40 }, Ratios(new ImGearResolution(254, 1, 1016, 10, ImGearResolutionUnits.INCHES), cm));
        }

        [Fact]
        public void TheConvertersRatiosAreUnitsPerPixelExceptForPixelsWhichStayOneToOne()
        {
            // 254 dots per inch is exactly 100 pixels per centimetre, so every unit's ratio comes
            // out whole.
            ImGearResolution dpi254 = new ImGearResolution(254, 1, 254, 1, ImGearResolutionUnits.INCHES);
            // Pixels give 1/1 on both axes whatever the resolution.
            Assert.Equal(new[] { 1, 1, 1, 1 }, Ratios(dpi254, ImGearARTMeasurementUnit.Pixel));
            // At 100 pixels per centimetre, one pixel is 1/254 inch, 1/10 millimetre, 1/160934.4 mile.
            Assert.Equal(new[] { 50, 12700, 50, 12700 }, Ratios(dpi254, ImGearARTMeasurementUnit.Inch));
            // 10/100 is 1/10 mm per pixel, left unreduced.
            Assert.Equal(new[] { 10, 100, 10, 100 }, Ratios(dpi254, ImGearARTMeasurementUnit.Millimeter));
            // A mile is 160934.4 cm, which is 16093440 pixels here; 5/80467200 is 1/16093440 with
            // both terms scaled to stay whole.
            Assert.Equal(new[] { 5, 80467200, 5, 80467200 }, Ratios(dpi254, ImGearARTMeasurementUnit.Mile));
        }

        [Fact]
        public void TheStatisticsFollowThePageResolutionInTheMarksOwnUnitAndAnother()
        {
            using (Host host = new Host())
            {
                // An image of 254 dots per inch: 100 pixels are 1 cm, 10 mm.
                ImGearPage page = new ImGearPage(new ImGearDIB(new Bitmap(400, 300), new ImGearResolution(254, 1, 254, 1, ImGearResolutionUnits.INCHES)));
                // Puts a 400 by 300 page at 254 dots per inch under the host's ART page, so the
                // statistics use this resolution instead of 300 dots per inch.
                host.View.Display = new ImGearPageDisplay(page) { ARTPage = host.ArtPage };
                // 200 by 100 pixels is 20 by 10 mm, so the ellipse's semi-axes are 10 and 5 mm.
                ImGearARTEllipse ellipse = new ImGearARTEllipse(new ImGearRectangle(0, 0, 200, 100), null, null, ImGearARTPenStyle.SolidPen, 1, 1);
                ellipse.Statistics.Unit = ImGearARTMeasurementUnit.Millimeter;
                string[] boxes = { "txtBoundsArea", "txtBoundsPerimeter", "txtArea", "txtPerimeter", "txtLength" };
                using (ImGearARTPropertyDialog dialog = new ImGearARTPropertyDialog(host.View, ellipse))
                {
                    Assert.Equal("Millimeter", Shown(dialog, "comboStatMeasurementUnit"));
                    // Expected values: bounds area 200 mm², bounds perimeter 60 mm, area π·10·5 ≈
                    // 157.08 mm², and perimeter π(3(a+b) − sqrt((3a+b)(a+3b))) ≈ 48.44 mm for
                    // a=10, b=5. The length box is not checked.
                    double[] mm = { 20 * 10, 2 * (20 + 10), Math.PI * 10 * 5, Math.PI * (3 * (10 + 5) - Math.Sqrt((30 + 5) * (10 + 15))) };
                    for (int i = 0; i < mm.Length; i++)
                        Assert.InRange(double.Parse(Shown(dialog, boxes[i])), mm[i] * 0.999, mm[i] * 1.001);
                    Get<ComboBox>(dialog, "comboStatMeasurementUnit").SelectedItem = ImGearARTMeasurementUnit.Centimeter;
                    // In centimetres the area is π·1·0.5 = π/2 ≈ 1.571 cm².
                    Assert.InRange(double.Parse(Shown(dialog, "txtArea")), Math.PI / 2 * 0.999, Math.PI / 2 * 1.001);
                }
            }
        }
    }
}
