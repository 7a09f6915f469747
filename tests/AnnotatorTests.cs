/*
 * Exercises the Windows Forms annotation layer through a test host: toolbar tool sets and grid
 * layout, custom mark controllers registered by user type, key forwarding to the owner form,
 * templates, the image-only interaction area, mouse event payloads, a toolbar assigned after
 * construction with a page swap, and the area limiter. Private members such as toolbar buttons,
 * the processor and the layout method are reached by reflection through Field and GetMethod, so
 * renaming them breaks these tests at run time, not at compile time. A user type can be registered
 * only once, so each test that registers one uses its own type string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class AnnotatorTests
    {
        /// <summary>A host's own controller: a tool button of its own, and an ellipse for each drag.</summary>
        class StarController : ImGearARTFormsRectangleController
        {
            /// <summary>
            /// One shared bitmap, so the test can check by reference that the toolbar button shows
            /// exactly this image.
            /// </summary>
            public static readonly Bitmap Image = new Bitmap(16, 16);

            /// <summary>
            /// Supplies the user type, tooltip and image the toolbar uses for the custom button; a
            /// new info object is built on each read, but Image is always the same static bitmap.
            /// </summary>
            public override ImGearARTFormsToolbarButtonInfo ToolbarInfo
            {
                get { return new ImGearARTFormsToolbarButtonInfo { UserType = "Issue8Star", Tooltip = "Star", Image = Image }; }
            }

            public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
            {
                ImGearPoint[] p = points.ToArray();
                // Takes the first two points as opposite corners and adds one to each span, so
                // both corners are inclusive: a drag from (50,60) to (149,119) gives width 100 and
                // height 60, and Bounds edges 50,60,149,119.
                ImGearRectangle r = new ImGearRectangle(p[0].X, p[0].Y, p[1].X - p[0].X + 1, p[1].Y - p[0].Y + 1);
                // The green fill (0,128,0) lets the test tell this mark from one made by the stock
                // ellipse tool.
                return new ImGearARTEllipse(r, new ImGearRGBQuad(0, 128, 0), new ImGearRGBQuad(0, 0, 0), ImGearARTPenStyle.SolidPen, 1, 255);
            }
        }

        /// <summary>
        /// Adds nothing to the rectangle controller; the duplicate registration test only needs two
        /// distinct instances.
        /// </summary>
        class PlainController : ImGearARTFormsRectangleController
        {
        }

        static T Field<T>(object owner, string name)
        {
            // Looks the field up on the owner's runtime type, public or not; a misspelled name
            // makes GetField return null and the GetValue call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        static Button ToolButton(Host host, string name)
        {
            return ToolButtonOf(host.Annotator, name);
        }

        /// <summary>
        /// Takes the annotator directly, for annotators that the Host did not build.
        /// </summary>
        static Button ToolButtonOf(ImGearARTForms annotator, string name)
        {
            return Field<Button>(annotator.ToolBar, name);
        }

        static int[] Edges(ImGearARTMark mark)
        {
            // Left, top, right, bottom, in that order, so an expected array reads as two corners.
            return new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Right, mark.Bounds.Bottom };
        }

        [Fact]
        public void TheRadioButtonsSwitchToolSetsAndAnArt20AnnotatorStartsInTheLegacySet()
        {
            using (Host host = new Host())
            {
                // Switching to ART 2.0 changes the caption and the visible set; the same freehand
                // button then makes a free line, while under ART 3.0 it makes a polyline.
                Field<RadioButton>(host.Annotator.ToolBar, "radART2").PerformClick();
                Assert.Equal("ART 2.0", host.Annotator.ToolBar.Text);
                Assert.False(ToolButton(host, "btnRectangle").Visible);
                Assert.True(ToolButton(host, "btnLEGArrow").Visible);
                host.Choose("btnFreehand");
                host.Drag(20, 30, 120, 90);
                Assert.IsType<ImGearARTFreeLine>(host.ArtPage.MarkGet(0));

                Field<RadioButton>(host.Annotator.ToolBar, "radART3").PerformClick();
                Assert.Equal("ART 3.0", host.Annotator.ToolBar.Text);
                Assert.True(ToolButton(host, "btnRectangle").Visible);
                Assert.False(ToolButton(host, "btnLEGArrow").Visible);
                host.Choose("btnFreehand");
                host.Drag(20, 130, 120, 190);
                Assert.IsType<ImGearARTPolyline>(host.ArtPage.MarkGet(1));
            }
            // Built in ART20 mode, the toolbar starts with the legacy radio button checked and
            // only legacy buttons shown.
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                Assert.True(Field<RadioButton>(host.Annotator.ToolBar, "radART2").Checked);
                Assert.False(host.Annotator.ToolBar.radART3.Checked);
                Assert.True(ToolButton(host, "btnLEGFilledRect").Visible);
                Assert.False(ToolButton(host, "btnRectangle").Visible);
            }
        }

        [Fact]
        public void AHiddenToolLeavesNoGapInTheGridAndIsReportedHidden()
        {
            using (Host host = new Host())
            {
                ImGearARTToolBar bar = host.Annotator.ToolBar;
                // Hiding by mark type hides the matching button and reflows the grid, so the
                // buttons after it move up one slot.
                bar.SetButtonVisible(ImGearARTMarkType.ImGearARTMarkEllipse, false);
                Assert.False(bar.IsButtonVisible(ImGearARTMarkType.ImGearARTMarkEllipse));
                Assert.True(bar.IsButtonVisible(ImGearARTMarkType.ImGearARTMarkRectangle));
                Assert.False(ToolButton(host, "btnEllipse").Visible);
                // The polygon closes up into the ellipse's slot 7, the polyline into slot 8.
                Assert.Equal(new Point(32, 80), ToolButton(host, "btnPolygon").Location);
                // Slot 8 starts a new row: x returns to 8 and y is 8 + 4 × 24 = 104.
                Assert.Equal(new Point(8, 104), ToolButton(host, "btnPolyline").Location);

                // Showing the ellipse again puts it back in slot 7 and pushes the polygon to slot
                // 8.
                bar.SetButtonVisible(ImGearARTMarkType.ImGearARTMarkEllipse, true);
                Assert.True(bar.IsButtonVisible(ImGearARTMarkType.ImGearARTMarkEllipse));
                Assert.True(ToolButton(host, "btnEllipse").Visible);
                Assert.Equal(new Point(32, 80), ToolButton(host, "btnEllipse").Location);
                Assert.Equal(new Point(8, 104), ToolButton(host, "btnPolygon").Location);
            }
        }

        [Fact]
        public void ARegisteredControllerGetsAToolButtonAndDrawsItsOwnMark()
        {
            StarController star = new StarController();
            // Registered before the Host is constructed; the test then finds the button the new
            // toolbar made for this user type.
            ImGearARTFormsMarkController.RegisterCustomController("Issue8Star", star);
            Assert.Same(star, ImGearARTFormsMarkController.GetCustomController("Issue8Star"));
            using (Host host = new Host())
            {
                ImGearARTToolBar bar = host.Annotator.ToolBar;
                // userButtons maps each custom button to its user type; Single fails if the type
                // got no button or more than one.
                Button button = Field<Dictionary<Button, string>>(bar, "userButtons").Single(b => b.Value == "Issue8Star").Key;
                Assert.True(button.Visible);
                Assert.Same(StarController.Image, button.Image);
                Assert.Equal("Star", Field<ToolTip>(bar, "ttToolTip").GetToolTip(button));

                button.PerformClick();
                // The drag corners become the mark's inclusive edges, so Edges reads back
                // 50,60,149,119 unchanged.
                host.Drag(50, 60, 149, 119);
                ImGearARTEllipse mark = Assert.IsType<ImGearARTEllipse>(host.ArtPage.MarkGet(0));
                Assert.Equal(new[] { 50, 60, 149, 119 }, Edges(mark));
                // A green of 128 shows StarController.CreateMark built the mark, not the stock
                // ellipse tool.
                Assert.Equal(128, mark.FillColor.Green);
            }
        }

        [Fact]
        public void KeysPressedInTheToolbarReachItsOwnerForm()
        {
            using (Host host = new Host())
            {
                List<string> keys = new List<string>();
                host.Form.KeyDown += (s, e) => keys.Add("down " + e.KeyCode);
                host.Form.KeyUp += (s, e) => keys.Add("up " + e.KeyCode);
                // A key message as the focused tool button gets it; the toolbar previews it.
                Button select = host.Annotator.ToolBar.btnSelect;
                // ProcessKeyMessage is non-public; invoking it on the button runs the path a real
                // key message to the focused button takes.
                MethodInfo process = typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic);
                // 0x100 and 0x101 are WM_KEYDOWN and WM_KEYUP, with the virtual key in wParam.
                process.Invoke(select, new object[] { Message.Create(select.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero) });
                process.Invoke(select, new object[] { Message.Create(select.Handle, 0x101, (IntPtr)Keys.Delete, IntPtr.Zero) });
                // Both events reach the owner form, in order, so the toolbar passes them on rather
                // than swallowing them.
                Assert.Equal(new[] { "down Delete", "up Delete" }, keys);
            }
        }

        [Fact]
        public void AChangedTemplateStylesLaterMarksOnly()
        {
            using (Host host = new Host())
            {
                host.Choose("btnRectangle");
                host.Drag(20, 30, 119, 79);
                // The template changes between the two drags; the first mark keeps the red fill it
                // was created with, so marks do not follow later template changes.
                host.Annotator.Templates.Rectangle.FillColor = new ImGearRGBQuad(0, 0, 255);
                host.Choose("btnRectangle");
                host.Drag(200, 130, 299, 179);

                IImGearRGBQuad before = ((ImGearARTRectangle)host.ArtPage.MarkGet(0)).FillColor;
                IImGearRGBQuad after = ((ImGearARTRectangle)host.ArtPage.MarkGet(1)).FillColor;
                // The default rectangle template fills with red 255,0,0.
                Assert.Equal(new[] { 255, 0, 0 }, new[] { before.Red, before.Green, before.Blue });
                Assert.Equal(new[] { 0, 0, 255 }, new[] { after.Red, after.Green, after.Blue });
            }
        }

        [Fact]
        public void InTheImageAreaMarksStayOnThePageAndFollowThePointer()
        {
            using (Host host = new Host())
            {
                // The page is 400 x 300 in a 500 x 400 view.
                host.Annotator.InteractionArea = ImGearARTInteractionArea.Image;
                host.Choose("btnRectangle");
                // The drag end (480,380) lies beyond the page, so the far corner is clamped to the
                // page corner: edges 300,200,400,300.
                host.Drag(300, 200, 480, 380);
                ImGearARTMark mark = host.ArtPage.MarkGet(0);
                Assert.Equal(new[] { 300, 200, 400, 300 }, Edges(mark));

                // A press beside the image starts no marquee.
                host.Click(50, 50);
                // The click at (50,50) hits empty page and clears the selection; this drag starts
                // off the image, so no marquee reselects the mark.
                host.Drag(480, 380, 250, 150);
                Assert.False(host.ArtPage.MarkIsSelected(mark));

                // Dragging the body by (-30,-20) gives 270,180,370,280; the next drag by
                // (+180,+180) would pass the page, so the move is cut at 30 and 20, where the mark
                // meets the right and bottom edges again.
                host.Drag(350, 250, 320, 230);
                Assert.Equal(new[] { 270, 180, 370, 280 }, Edges(mark));
                host.Drag(300, 210, 480, 390);
                Assert.Equal(new[] { 300, 200, 400, 300 }, Edges(mark));

                // The top left handle, dragged past the image's corner.
                host.Move(300, 200);
                host.Press(300, 200);
                // The move with the left button held is the drag step; (-40,-30) is clamped to the
                // image corner (0,0), so the handle lands there and the mark grows to 0,0,400,300.
                host.Move(-40, -30, MouseButtons.Left);
                host.Release(-40, -30);
                Assert.Equal(new[] { 0, 0, 400, 300 }, Edges(mark));

                // In the Device area the limits are lifted: a mark can be drawn in the view's
                // margin outside the page and keeps its drawn edges.
                host.Annotator.InteractionArea = ImGearARTInteractionArea.Device;
                host.Choose("btnRectangle");
                host.Drag(420, 320, 480, 380);
                ImGearARTMark outside = host.ArtPage.MarkGet(1);
                Assert.Equal(new[] { 420, 320, 480, 380 }, Edges(outside));
                host.Click(450, 50);
                // A marquee may now start outside the image; dragging from (490,390) back to
                // (410,310) encloses only the outside mark.
                host.Drag(490, 390, 410, 310);
                Assert.True(host.ArtPage.MarkIsSelected(outside));
                Assert.False(host.ArtPage.MarkIsSelected(mark));
            }
        }

        [Fact]
        public void MouseEventsTellTheMarkUnderThePointerAfterTheProcessorActed()
        {
            using (Host host = new Host())
            {
                List<string> seen = new List<string>();
                // Reports the event's mark and whether it is already selected when the handler
                // runs, which shows the processor has acted before the event is raised.
                Func<ImGearARTFormsMouseEventArgs, string> what = e => e.Mark == null ? "none"
                    : (host.ArtPage.MarkIsSelected(e.Mark) ? "selected " : "") + e.Mark.GetType().Name;
                host.Annotator.MouseLeftButtonDown += (s, e) => seen.Add("LeftDown " + what(e));
                host.Annotator.MouseLeftButtonUp += (s, e) => seen.Add("LeftUp " + what(e));
                host.Annotator.MouseRightButtonDown += (s, e) => seen.Add("RightDown " + what(e) + " " + e.EventData.X);
                host.Annotator.MouseRightButtonUp += (s, e) => seen.Add("RightUp " + what(e));
                host.Annotator.MouseMoved += (s, e) => seen.Add("Moved " + what(e));

                host.Choose("btnRectangle");
                host.Move(20, 30);
                host.Press(20, 30);
                host.Move(119, 79, MouseButtons.Left);
                host.Release(119, 79);
                host.Click(300, 250);
                host.Move(50, 50);
                host.Press(50, 50);
                host.Release(50, 50);
                host.Press(300, 250, MouseButtons.Right);
                host.Release(300, 250, MouseButtons.Right);

                // The first LeftUp sees the new rectangle selected, since creation selects it; the
                // click at (300,250) on empty page reports no mark and clears the selection, so
                // Moved at (50,50) sees the rectangle unselected while LeftDown there already sees
                // it selected; the right press reports no mark and its X of 300.
                Assert.Equal(new[]
                {
                    "Moved none", "LeftDown none", "Moved none", "LeftUp selected ImGearARTRectangle",
                    "Moved none", "LeftDown none", "LeftUp none",
                    "Moved ImGearARTRectangle", "LeftDown selected ImGearARTRectangle", "LeftUp selected ImGearARTRectangle",
                    "RightDown none 300", "RightUp none",
                }, seen);
            }
        }

        [Fact]
        public void AnAnnotatorGivenItsToolbarLaterWorksAndSwapsPages()
        {
            using (Host host = new Host())
            {
                // The host's own annotator steps aside for one built on the view alone.
                host.View.MouseDown -= host.Annotator.MouseDown;
                host.View.MouseUp -= host.Annotator.MouseUp;
                host.View.MouseMove -= host.Annotator.MouseMove;
                // Built from the view alone, the annotator gets its toolbar by assignment
                // afterwards; the test then checks that the toolbar took the view's form as owner.
                ImGearARTForms annotator = new ImGearARTForms(host.View);
                annotator.ToolBar = new ImGearARTToolBar(ImGearARTToolBarModes.ART30);
                annotator.ToolBar.Show();
                // The display is pointed at this annotator's page and the view's mouse events are
                // wired to it, so drawing and input go to the new annotator.
                host.View.Display.ARTPage = annotator.Page;
                host.View.MouseDown += annotator.MouseDown;
                host.View.MouseUp += annotator.MouseUp;
                host.View.MouseMove += annotator.MouseMove;
                try
                {
                    Assert.Same(host.Form, annotator.ToolBar.Owner);
                    ToolButtonOf(annotator, "btnRectangle").PerformClick();
                    host.Drag(20, 30, 119, 79);
                    ImGearARTPage first = annotator.Page;
                    Assert.IsType<ImGearARTRectangle>(first.MarkGet(0));
                    // After a mark is created the toolbar drops back to no tool, UNKNOWN.
                    Assert.Equal(ImGearARTMarkType.UNKNOWN, annotator.ToolBar.Button);

                    // The tool is chosen before the swap; the new page's drag still shows its preview.
                    ToolButtonOf(annotator, "btnEllipse").PerformClick();
                    ImGearARTPage second = new ImGearARTPage();
                    // Both the annotator and the display move to the new page; the ellipse tool
                    // chosen before the swap stays active.
                    annotator.Page = second;
                    host.View.Display.ARTPage = second;
                    host.Move(200, 130);
                    host.Press(200, 130);
                    host.Move(299, 179, MouseButtons.Left);
                    using (Bitmap view = new Bitmap(host.View.Width, host.View.Height))
                    {
                        host.View.DrawToBitmap(view, new Rectangle(Point.Empty, view.Size));
                        // While the button is still held, some pixel on row 155 between x 200 and
                        // 299 is not white, which is the live preview on the new page.
                        Assert.Contains(Enumerable.Range(200, 100), x => view.GetPixel(x, 155).ToArgb() != Color.White.ToArgb());
                    }
                    host.Release(299, 179);
                    Assert.Same(second, annotator.Page);
                    Assert.IsType<ImGearARTEllipse>(second.MarkGet(0));
                    // The first page still holds only its rectangle, so the ellipse went to the
                    // new page alone.
                    Assert.Equal(1, first.Cast<ImGearARTMark>().Count());
                }
                finally
                {
                    // Closed in finally, so a failed assertion still closes the toolbar shown
                    // above.
                    annotator.ToolBar.Close();
                }
            }
        }

        [Fact]
        public void SetButtonPositionPutsVisibleButtonsInTwoColumnsAfterSelect()
        {
            ImGearARTToolBar bar = new ImGearARTToolBar(ImGearARTToolBarModes.ART30);
            // The private layout method takes a button, its mark type and a zero-based index among
            // the visible tools, and returns whether the button is shown.
            MethodInfo place = typeof(ImGearARTToolBar).GetMethod("SetButtonPosition", BindingFlags.Instance | BindingFlags.NonPublic);
            Button button = new Button();

            // Index 0 is the slot after Select, slot 1 of a two-column grid from (8,8) in 24-pixel
            // steps: (32,8), tab index 1.
            Assert.True((bool)place.Invoke(bar, new object[] { button, ImGearARTMarkType.ImGearARTMarkRectangle, 0 }));
            Assert.Equal(new Point(32, 8), button.Location);
            Assert.Equal(1, button.TabIndex);
            // Index 5 → slot 6 → column 0, row 3 → (8, 8 + 3 × 24) = (8,80), tab index 6.
            Assert.True((bool)place.Invoke(bar, new object[] { button, ImGearARTMarkType.ImGearARTMarkRectangle, 5 }));
            Assert.Equal(new Point(8, 80), button.Location);
            Assert.Equal(6, button.TabIndex);

            // For a hidden mark type the method returns false, hides the button, and leaves its
            // location and tab index as they were.
            bar.SetButtonVisible(ImGearARTMarkType.ImGearARTMarkAudio, false);
            Assert.False((bool)place.Invoke(bar, new object[] { button, ImGearARTMarkType.ImGearARTMarkAudio, 2 }));
            Assert.False(button.Visible);
            Assert.Equal(new Point(8, 80), button.Location);
            Assert.Equal(6, button.TabIndex);
            // This toolbar was made without a Host, so the test closes it itself.
            bar.Close();
        }

        [Fact]
        public void TheLimiterClampsPointsAndRectanglesToTheImageOnlyInTheImageArea()
        {
            using (Host host = new Host())
            {
                // The limiter wraps the annotator's private processor and follows the area set
                // later on the annotator, so one limiter serves both halves of the test.
                ImGearARTProcessor processor = Field<ImGearARTProcessor>(host.Annotator, "m_Processor");
                InteractionAreaLimiter limiter = new InteractionAreaLimiter(processor);
                int dx = 30, dy = -20;

                host.Annotator.InteractionArea = ImGearARTInteractionArea.Image;
                // (-5,320) clamps to (0,300); on the 400 × 300 page the coordinates 400 and 300
                // themselves count as inside.
                IImGearPoint p = limiter.Evaluate(new ImGearPoint(-5, 320));
                Assert.Equal(new[] { 0, 300 }, new[] { p.X, p.Y });
                p = limiter.Evaluate(new ImGearPoint(401, -1));
                Assert.Equal(new[] { 400, 0 }, new[] { p.X, p.Y });
                Assert.False(limiter.IsPointOutOfArea(new Point(400, 300)));
                Assert.True(limiter.IsPointOutOfArea(new Point(401, 300)));
                // A rectangle partly outside shrinks to the image.
                IImGearRectangle r = limiter.Evaluate(new ImGearRectangle(-10, 290, 30, 30));
                // Left -10 is raised to 0, the bottom 290 + 30 is cut to 300, and right stays 19,
                // one less than -10 + 30.
                Assert.Equal(new[] { 0, 290, 19, 300 }, new[] { r.Left, r.Top, r.Right, r.Bottom });
                // A move that stays inside is kept; one past the edges is cut at them.
                limiter.Evaluate(new ImGearRectangle(100, 100, 50, 50), ref dx, ref dy);
                Assert.Equal(new[] { 30, -20 }, new[] { dx, dy });
                dx = 300;
                dy = -150;
                // The rectangle spans 100..149 both ways, so dx 300 is cut to 400 - 149 = 251 and
                // dy -150 to 0 - 100 = -100.
                limiter.Evaluate(new ImGearRectangle(100, 100, 50, 50), ref dx, ref dy);
                Assert.Equal(new[] { 251, -100 }, new[] { dx, dy });

                // In the Device area points and moves pass unchanged; dx and dy still hold 251 and
                // -100 from above.
                host.Annotator.InteractionArea = ImGearARTInteractionArea.Device;
                p = limiter.Evaluate(new ImGearPoint(-5, 320));
                Assert.Equal(new[] { -5, 320 }, new[] { p.X, p.Y });
                Assert.False(limiter.IsPointOutOfArea(new Point(401, 300)));
                limiter.Evaluate(new ImGearRectangle(100, 100, 50, 50), ref dx, ref dy);
                Assert.Equal(new[] { 251, -100 }, new[] { dx, dy });
            }
        }

        [Fact]
        public void AUserTypeRegisteredTwiceIsRejectedAndKeepsItsFirstController()
        {
            PlainController first = new PlainController();
            ImGearARTFormsMarkController.RegisterCustomController("Issue8Twice", first);
            ImGearException error = Assert.Throws<ImGearException>(() =>
                ImGearARTFormsMarkController.RegisterCustomController("Issue8Twice", new PlainController()));
            Assert.Equal(ImGearErrorCodes.ERR_BAD_PARAMETER, error.ErrorCode);
            Assert.Same(first, ImGearARTFormsMarkController.GetCustomController("Issue8Twice"));
            // A null user type finds no controller rather than throwing.
            Assert.Null(ImGearARTFormsMarkController.GetCustomController(null));
        }
    }
}
