/*
 * Tests in-place text editing of annotation marks through a live annotation host: drawing text
 * marks with toolbar tools, reopening them by double click, dragging callout points, rich-text
 * editing with the RTF toolbar, and the text and callout controllers. Each test builds a Host,
 * drives it with simulated mouse input, and disposes it at the end. It then checks the marks, the
 * edit box on the view, and the NotifyModifyMark reports that Record collects. Private toolbar and
 * dialog members are reached through the reflection helpers. Modal dialogs are answered by timers
 * started before the call that shows them, because that call does not return until the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.Core;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class TextMarkTests
    {
        /// <summary>
        /// Reads a non-public instance field by name, so tests can press buttons and set combos
        /// that the toolbar keeps private. A wrong name makes GetField return null, and the
        /// GetValue call then throws.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Reads a public property by its runtime name, which lets one test body handle mark and
        /// template types that declare Text or a template property separately.
        /// </summary>
        static object Prop(object owner, string name)
        {
            return owner.GetType().GetProperty(name).GetValue(owner);
        }

        /// <summary>The edit box that an open in-place edit puts on the view, or null.</summary>
        static TextBoxBase Editor(Host host)
        {
            // SingleOrDefault throws if two edit boxes are on the view, so every call also checks
            // that at most one edit is open.
            return host.View.Controls.OfType<TextBoxBase>().SingleOrDefault();
        }

        /// <summary>
        /// Replaces any earlier NotifyModifyMark handler and stores each report as the mark type
        /// and reason joined by a space, e.g. "TEXT TEXT_EDIT". The list fills as the host reports.
        /// </summary>
        static List<string> Record(Host host)
        {
            List<string> calls = new List<string>();
            host.Annotator.ToolBar.NotifyModifyMark = (page, mark, reason) => calls.Add(mark.Type + " " + reason);
            return calls;
        }

        /// <summary>A copy of the named template at (60, 60), 120 x 50, put on the page as a host does.</summary>
        static ImGearARTMark AddFromTemplate(Host host, string template)
        {
            // The template is cloned so it stays unchanged. The copy covers (60, 60) to (180,
            // 110), so tests click (100, 80) to hit it and (20, 20) to miss it.
            ImGearARTMark mark = ((ImGearARTMark)Prop(host.Annotator.Templates, template)).Clone();
            mark.SetX(60);
            mark.SetY(60);
            mark.SetWidth(120);
            mark.SetHeight(50);
            host.ArtPage.AddMark(mark, ImGearARTCoordinatesType.IMAGE_COORDINATES);
            return mark;
        }

        static ImGearARTRTFToolBar RtfToolBar(Host host)
        {
            // Matches only a visible bar owned by the host form, so a hidden or closed bar gives
            // null, which tests use to check that the edit ended.
            return Application.OpenForms.OfType<ImGearARTRTFToolBar>().SingleOrDefault(bar => bar.Visible && bar.Owner == host.Form);
        }

        static ImGearARTRichText StartRichText(Host host)
        {
            // The drag end is inclusive, as in the first test, so this mark is 379 - 200 + 1 = 180
            // wide and 130 high; (300, 200) falls inside it. Single throws unless exactly one rich
            // text mark is on the page.
            host.Choose("btnRichText");
            host.Drag(200, 150, 379, 279);
            return host.ArtPage.Cast<ImGearARTMark>().OfType<ImGearARTRichText>().Single();
        }

        static void Press(ImGearARTRTFToolBar bar, params string[] buttons)
        {
            // Each name is a private Button field; the clicks run in the order given, which
            // matters for toggles.
            foreach (string button in buttons)
                Field<Button>(bar, button).PerformClick();
        }

        /// <summary>Runs the action on the dialog that shows next, from a timer of the dialog's own loop.</summary>
        static void WhenShown(Func<Form, bool> dialog, Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // loop of the dialog that the following call opens. It polls every 100 ms and is
            // disposed before the action runs, so the action runs once.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && dialog(f));
                if (form == null)
                    return;
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>Gives the file dialog that shows next the file name and presses its Open or Save button.</summary>
        static void AnswerFileDialog(string path)
        {
            // Matches the dialog by its caption, types the path into its editable combo box and
            // presses Open or Save, which closes the dialog and lets the blocked menu call return.
            WhenShown(f => f.Text == "Open" || f.Text == "Save As", form =>
            {
                form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                form.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>
        /// Each tool is dragged from (40, 50) to (199, 99), giving 199 - 40 + 1 = 160 by 50. The
        /// last argument tells whether that tool opens an edit box over the new mark.
        /// </summary>
        [Theory]
        [InlineData(ImGearARTToolBarModes.ART30, "btnText", ImGearARTMarkType.TEXT, true)]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGTypedText", ImGearARTMarkType.TYPED_TEXT, true)]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGAttachANote", ImGearARTMarkType.TEXT_NOTE, true)]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGTextStamp", ImGearARTMarkType.TEXT_STAMP, false)]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGTextFromFile", ImGearARTMarkType.TEXT_FROM_FILE, false)]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGPinUpText", ImGearARTMarkType.PINUP_TEXT, false)]
        public void DraggingATextToolCreatesItsMarkAndTheTypingToolsKeepWhatIsTyped(ImGearARTToolBarModes mode, string button, ImGearARTMarkType type, bool types)
        {
            using (Host host = new Host(mode))
            {
                List<string> calls = Record(host);
                host.Choose(button);
                host.Drag(40, 50, 199, 99);

                ImGearARTMark mark = host.ArtPage.MarkGet(0);
                Assert.Equal(type, mark.Type);
                Assert.Equal(new[] { 40, 50, 160, 50 }, new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height });
                TextBoxBase box = Editor(host);
                Assert.Equal(types, box != null);
                // Read before any typing so that, for tools without an edit box, the click
                // elsewhere is checked to leave the text unchanged.
                string text = (string)Prop(mark, "Text");
                if (types)
                {
                    Assert.Equal(new Rectangle(40, 50, 160, 50), box.Bounds);
                    box.Text = "typed";
                    text = "typed";
                }
                // A click outside the mark ends the open edit and writes the box text into the
                // mark.
                host.Click(20, 20);

                Assert.Null(Editor(host));
                Assert.Equal(text, Prop(mark, "Text"));
                // Only the typing tools report, once each, when their edit ends; the others report
                // nothing.
                Assert.Equal(types ? new[] { type + " TEXT_EDIT" } : new string[0], calls);
            }
        }

        /// <summary>
        /// Covers each template kind that opens an edit box on double click.
        /// </summary>
        [Theory]
        [InlineData("Text")]
        [InlineData("Callout")]
        [InlineData("Note")]
        [InlineData("TextFromFile")]
        [InlineData("Stamp")]
        [InlineData("TypedText")]
        public void DoubleClickingATextMarkOpensItForTypingUntilTheNextClickElsewhere(string template)
        {
            using (Host host = new Host())
            {
                ImGearARTMark mark = AddFromTemplate(host, template);
                // The first click selects the mark, then a press with a click count of 2 opens it.
                // Recording starts only after that, so only the report from ending the edit is
                // captured.
                host.Click(100, 80);
                host.Press(100, 80, MouseButtons.Left, 2);
                host.Release(100, 80);
                List<string> calls = Record(host);

                Editor(host).Text = "again";
                host.Click(20, 20);

                Assert.Null(Editor(host));
                Assert.Equal("again", Prop(mark, "Text"));
                Assert.Equal(new[] { mark.Type + " TEXT_EDIT" }, calls);
            }
        }

        [Fact]
        public void DraggingTheCalloutPointOfASelectedTextMarkMovesOnlyThePoint()
        {
            using (Host host = new Host())
            {
                // The callout point is stored relative to the mark's corner: (60 + 120, 60 + 60)
                // puts it at (180, 120), where the cursor turns to a hand.
                ImGearARTText text = (ImGearARTText)AddFromTemplate(host, "Text");
                text.Callout = new ImGearARTCallout(ImGearARTCalloutType.Line, 120, 60);
                host.Click(100, 80);

                host.Move(180, 120);
                Assert.Equal(Cursors.Hand, host.View.Cursor);
                host.Press(180, 120);
                // The moves with the left button held add up to (+50, +40), so the point goes to
                // (120 + 50, 60 + 40) = (170, 100) while the body keeps its bounds.
                host.Move(210, 140, MouseButtons.Left);
                host.Move(230, 160, MouseButtons.Left);
                host.Release(230, 160);

                Assert.Equal(new[] { 170, 100 }, new[] { text.Callout.X, text.Callout.Y });
                Assert.Equal(new[] { 60, 60, 120, 50 }, new[] { text.Bounds.Left, text.Bounds.Top, text.Bounds.Width, text.Bounds.Height });
            }
        }

        [Fact]
        public void RichTextToolEditsInPlaceWithTheRtfToolBarAndKeepsTheRtfWhenTheUserClicksElsewhere()
        {
            using (Host host = new Host())
            {
                List<string> calls = Record(host);
                ImGearARTRichText mark = StartRichText(host);
                ImGearARTRTFToolBar bar = RtfToolBar(host);
                // The toolbar must edit the very control that the mark owns. That control sits on
                // the view only while the edit is open and has no parent afterwards.
                Assert.Same(mark.Control, Field<ImGearARTRichTextControl>(bar, "m_RTFControl"));
                Assert.Same(host.View, mark.Control.Parent);
                mark.Control.Text = "rich words";
                mark.Control.Select(0, 4);
                // Bolds only "rich", the first four characters selected above.
                Press(bar, "btnB");

                host.Click(20, 20);
                Assert.False(bar.Visible);
                Assert.Null(mark.Control.Parent);
                Assert.Equal(new[] { ImGearARTMarkType.RICH_TEXT + " TEXT_EDIT" }, calls);
                // Loads the saved RTF into a fresh box to prove that both the text and the bold
                // run survived. TrimEnd drops any trailing whitespace the round trip adds.
                using (RichTextBox saved = new RichTextBox { Rtf = mark.Rtf })
                {
                    Assert.Equal("rich words", saved.Text.TrimEnd());
                    saved.Select(0, 4);
                    Assert.True(saved.SelectionFont.Bold);
                }

                // (300, 200) lies inside the rich text mark; the double click reopens it with the
                // toolbar and the kept text.
                host.Click(300, 200);
                host.Press(300, 200, MouseButtons.Left, 2);
                host.Release(300, 200);
                Assert.NotNull(RtfToolBar(host));
                Assert.Same(host.View, mark.Control.Parent);
                Assert.Equal("rich words", mark.Control.Text);
            }
        }

        [Fact]
        public void RtfToolBarEditMenuFindOpenAndSaveActOnTheRichText()
        {
            using (Host host = new Host())
            {
                ImGearARTRichTextControl control = StartRichText(host).Control;
                ImGearARTRTFToolBar bar = RtfToolBar(host);
                // Clicks a private menu item of the toolbar by its field name.
                Action<string> menu = name => Field<MenuItem>(bar, name).PerformClick();
                control.Text = "one two";
                control.Select(0, 4);

                // Cutting "one " leaves "two"; undo and redo switch between the two texts. Then
                // "two" is copied, pasted at the end to give "twotwo", and the first three
                // characters are deleted.
                menu("menuEditCut");
                Assert.Equal("two", control.Text);
                menu("menuEditUndo");
                Assert.Equal("one two", control.Text);
                menu("menuEditRedo");
                Assert.Equal("two", control.Text);
                menu("menuEditSelectAll");
                menu("menuEditCopy");
                control.Select(3, 0);
                menu("menuEditPaste");
                Assert.Equal("twotwo", control.Text);
                control.Select(0, 3);
                menu("menuEditDelete");
                Assert.Equal("two", control.Text);
                Assert.True(control.CanUndo);

                // The caret starts at the end. Each of the four OK presses in the find box records
                // the start of a selected "two", -1 when "two" is not selected, or -2 when the
                // press throws.
                control.Text = "one two one two";
                control.Select(control.TextLength, 0);
                List<int> found = new List<int>();
                WhenShown(f => f is InputBox, box =>
                {
                    Field<TextBox>(box, "txtText").Text = "two";
                    for (int i = 0; i < 4; i++)
                    {
                        Exception thrown = Xunit.Record.Exception(() => Field<Button>(box, "btnOK").PerformClick());
                        found.Add(thrown != null ? -2 : control.SelectedText == "two" ? control.SelectionStart : -1);
                    }
                    box.Close();
                });
                menu("menuEditFind");
                // From the end nothing is found, and the next find starts over.
                Assert.Equal(new[] { -1, 4, 12, 12 }, found);

                // The two names differ only by extension; each file is checked for the format its
                // menu item writes.
                string rtfFile = Path.GetTempFileName() + ".rtf", textFile = Path.GetTempFileName() + ".txt";
                AnswerFileDialog(rtfFile);
                menu("menuFileSaveAsRichText");
                AnswerFileDialog(textFile);
                menu("menuFileSaveAsPlainText");
                Assert.StartsWith(@"{\rtf", File.ReadAllText(rtfFile));
                Assert.Equal("one two one two", File.ReadAllText(textFile));

                // The plain text file is loaded as typed; reopening the RTF file then brings back
                // the saved text.
                File.WriteAllText(textFile, "first line\nsecond line");
                AnswerFileDialog(textFile);
                menu("menuFileOpen");
                Assert.Equal("first line\nsecond line", control.Text);
                AnswerFileDialog(rtfFile);
                menu("menuFileOpen");
                Assert.Equal("one two one two", control.Text);
                // A file that can't be read is reported and leaves the text as it was.
                string said = null;
                // Opening the file with FileShare.None keeps the toolbar from reading it until the
                // using block ends. The message box, whose caption matches the toolbar's, is read
                // and closed by the timer.
                using (File.Open(rtfFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    AnswerFileDialog(rtfFile);
                    WhenShown(f => !(f is ImGearARTRTFToolBar) && f.Text == bar.Text, message =>
                    {
                        said = PropertyDialogTests.Said(message);
                        message.Close();
                    });
                    menu("menuFileOpen");
                }
                Assert.Contains("Sharing violation", said);
                Assert.Equal("one two one two", control.Text);
                File.Delete(rtfFile);
                File.Delete(textFile);
            }
        }

        [Fact]
        public void ChangingTheCurrentMarkEndsTheOpenEditAndReportsIt()
        {
            using (Host host = new Host())
            {
                List<string> calls = Record(host);
                // The text mark covers (60, 60) to (180, 110) and the rich text mark is drawn
                // right after, so the click at (100, 80) lands on the text mark.
                ImGearARTText text = (ImGearARTText)AddFromTemplate(host, "Text");
                ImGearARTRichText rich = StartRichText(host);

                // A press that selects another mark ends the rich text edit and hides its toolbar.
                host.Click(100, 80);
                Assert.Null(RtfToolBar(host));
                Assert.Null(rich.Control.Parent);
                Assert.Equal(ImGearARTMarkType.RICH_TEXT + " TEXT_EDIT", calls[0]);

                // Leaving EDIT mode completes the processor, which ends a text edit too, also
                // when no host listens.
                host.Click(100, 80);
                host.Press(100, 80, MouseButtons.Left, 2);
                host.Release(100, 80);
                // Removing the handler checks that ending the edit works with no listener.
                host.Annotator.ToolBar.NotifyModifyMark = null;
                Editor(host).Text = "kept";
                host.Annotator.Mode = ImGearARTModes.VIEW;
                Assert.Null(Editor(host));
                Assert.Equal("kept", text.Text);
            }
        }

        /// <summary>
        /// The callout point (100, 60) relative to the corner (60, 60) sits at (160, 120) on the
        /// page.
        /// </summary>
        [Theory]
        [InlineData("Text")]
        [InlineData("Callout")]
        public void TextAndCalloutControllersMoveTheCalloutPointOverItAndResizeTheBodyElsewhere(string kind)
        {
            using (Host host = new Host())
            {
                ImGearARTMark mark = AddFromTemplate(host, kind);
                PropertyInfo callout = mark.GetType().GetProperty("Callout");
                callout.SetValue(mark, new ImGearARTCallout(ImGearARTCalloutType.Line, 100, 60));
                // The controller is looked up by the same kind name as the template, and the data
                // object carries cursor and grabbed-point state between calls.
                ImGearARTFormsMarkController controller = ImGearARTFormsMarkController.GetCustomController(kind);
                ImGearARTFormsMarkControllerData data = new ImGearARTFormsMarkControllerData(host.Annotator, null);
                Func<int[]> state = () =>
                {
                    ImGearARTCallout c = (ImGearARTCallout)callout.GetValue(mark);
                    return new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height, c.X, c.Y };
                };

                // Over the point the cursor is a hand and point 0 is grabbed. The resize then
                // moves only the point to (250 - 60, 40 - 60) = (190, -20), and the body stays 120
                // by 50.
                controller.ManageCursor(mark, new ImGearPoint(160, 120), data);
                Assert.Equal(Cursors.Hand, data.Cursor);
                Assert.Equal(0, data.PointId);
                controller.Resize(mark, new ImGearPoint(250, 40), data);
                Assert.Equal(new[] { 60, 60, 120, 50, 190, -20 }, state());

                // (179, 109) is the inclusive bottom-right corner, (60 + 120 - 1, 60 + 50 - 1). No
                // point is grabbed, so dragging it by (20, 20) grows the body to 140 by 70.
                controller.ManageCursor(mark, new ImGearPoint(179, 109), data);
                Assert.Equal(Cursors.SizeNWSE, data.Cursor);
                Assert.Equal(-1, data.PointId);
                controller.Resize(mark, new ImGearPoint(199, 129), data);
                Assert.Equal(new[] { 60, 60, 140, 70, 190, -20 }, state());

                // Over a point that lies on a corner the point is grabbed; once the callout is gone, the corner is.
                controller.ManageCursor(mark, new ImGearPoint(250, 40), data);
                controller.Resize(mark, new ImGearPoint(199, 129), data);
                controller.ManageCursor(mark, new ImGearPoint(199, 129), data);
                Assert.Equal(new object[] { Cursors.Hand, 0 }, new object[] { data.Cursor, data.PointId });
                callout.SetValue(mark, null);
                controller.ManageCursor(mark, new ImGearPoint(199, 129), data);
                Assert.Equal(new object[] { Cursors.SizeNWSE, -1 }, new object[] { data.Cursor, data.PointId });
                // With no callout the corner is grabbed and the drag adds 10 to the width, from
                // 140 to 150.
                controller.Resize(mark, new ImGearPoint(209, 139), data);
                Assert.Equal(150, mark.Bounds.Width);
            }
        }

        [Fact]
        public void RtfToolBarChangesTheFontAndStyleOfTheSelectedTextOnly()
        {
            using (Host host = new Host())
            {
                ImGearARTRichTextControl control = StartRichText(host).Control;
                ImGearARTRTFToolBar bar = RtfToolBar(host);
                control.Text = "alpha beta";
                control.Select(0, 5);
                Font plain = control.SelectionFont;

                // Each style button toggles its own style, so pressing B and S a second time
                // clears just those two.
                Press(bar, "btnB", "btnI", "btnU", "btnS");
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, control.SelectionFont.Style);
                Press(bar, "btnB", "btnS");
                Assert.Equal(FontStyle.Italic | FontStyle.Underline, control.SelectionFont.Style);
                Field<ComboBox>(bar, "comboSizes").SelectedItem = 12;
                Assert.Equal(12, control.SelectionFont.Size);
                // Superscript raises the text by 6 and shows it at 8 points. A second press
                // restores it, subscript lowers it by 6, and another subscript press gives back
                // offset 0 and 12 points.
                Press(bar, "btnSuperScript");
                Assert.Equal(new object[] { 6, 8f }, new object[] { control.SelectionCharOffset, control.SelectionFont.Size });
                Press(bar, "btnSuperScript", "btnSubScript");
                Assert.Equal(-6, control.SelectionCharOffset);
                Press(bar, "btnSubScript");
                Assert.Equal(new object[] { 0, 12f }, new object[] { control.SelectionCharOffset, control.SelectionFont.Size });
                Press(bar, "btnCenter");
                Assert.Equal(HorizontalAlignment.Center, control.SelectionAlignment);
                Press(bar, "btnRight");
                Assert.Equal(HorizontalAlignment.Right, control.SelectionAlignment);
                Press(bar, "btnIndentR", "btnIndentR", "btnIndentL");
                Assert.Equal(20, control.SelectionIndent);
                Press(bar, "btnBullet");
                Assert.True(control.SelectionBullet);
                // None of the format buttons change the selection, which still covers "alpha".
                Assert.Equal("alpha", control.SelectedText);

                ComboBox fonts = Field<ComboBox>(bar, "comboFonts");
                // Picks any listed font other than the starting one. The change keeps the 12 point
                // size and the italic and underline style set above.
                string other = fonts.Items.Cast<string>().First(name => name != plain.Name);
                fonts.SelectedItem = other;
                Assert.Equal(new object[] { other, 12f, FontStyle.Italic | FontStyle.Underline }, new object[] { control.SelectionFont.Name, control.SelectionFont.Size, control.SelectionFont.Style });
                // The last four characters, "beta", keep the original font and offset, which shows
                // that every change hit only the selection.
                control.Select(control.TextLength - 4, 4);
                Assert.Equal(new object[] { plain.Name, plain.Size, plain.Style, 0 }, new object[] { control.SelectionFont.Name, control.SelectionFont.Size, control.SelectionFont.Style, control.SelectionCharOffset });

                // A selection that mixes fonts has no SelectionFont: each style button sets its
                // style on all of it, the script buttons leave it, and the font dialog opens.
                Action mix = () =>
                {
                    control.Text = "alpha beta";
                    control.Select(0, 5);
                    control.SelectionFont = new Font(plain, FontStyle.Bold);
                    control.Select(0, 10);
                    Assert.Null(control.SelectionFont);
                };
                foreach (var press in new[] { Tuple.Create("btnB", FontStyle.Bold), Tuple.Create("btnI", FontStyle.Italic), Tuple.Create("btnS", FontStyle.Strikeout), Tuple.Create("btnU", FontStyle.Underline) })
                {
                    mix();
                    Press(bar, press.Item1);
                    Assert.Equal(press.Item2, control.SelectionFont.Style);
                }
                mix();
                // The script buttons change nothing here: the offset stays 0 and the fonts stay
                // mixed.
                Press(bar, "btnSuperScript", "btnSubScript");
                Assert.Equal(0, control.SelectionCharOffset);
                Assert.Null(control.SelectionFont);
                bool shown = false;
                WhenShown(f => f.Text == "Font", dialog =>
                {
                    shown = true;
                    dialog.Close();
                });
                // PerformClick returns only after the timer closes the Font dialog, so shown is
                // already set when it is checked.
                Field<MenuItem>(bar, "menuFormatFont").PerformClick();
                Assert.True(shown);
            }
        }
    }
}
