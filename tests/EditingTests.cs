/*
 * Drives mark creation and editing through the test host's mouse helpers and checks the page
 * contents, selection, callbacks and cursors that result. Marks are mostly placed straight on the
 * page in image coordinates by Add, so selection, move, resize, hit testing and context menu
 * commands start from known bounds, and Ltwh reads those bounds back as left, top, width and
 * height. Two tests call static helpers directly: the point filter used for drawn input and the
 * rectangle controller's resize handle lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors;
using ImageGear.Core;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class EditingTests
    {
        /// <summary>
        /// Red-filled, black-bordered rectangle in image coordinates; marks added later get higher
        /// MarkGet indexes and win hit tests where they overlap earlier ones.
        /// </summary>
        static ImGearARTMark Add(Host host, int left, int top, int width, int height)
        {
            ImGearARTMark mark = new ImGearARTRectangle(new ImGearRectangle(left, top, width, height), new ImGearRGBQuad(255, 0, 0), new ImGearRGBQuad(0, 0, 0), ImGearARTPenStyle.SolidPen, 1, 255);
            host.ArtPage.AddMark(mark, ImGearARTCoordinatesType.IMAGE_COORDINATES);
            return mark;
        }

        static int[] Ltwh(ImGearARTMark mark)
        {
            return new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height };
        }

        [Fact]
        public void DraggingWithTheRectangleToolCreatesASelectedRectangleAndReturnsToSelect()
        {
            using (Host host = new Host())
            {
                List<string> calls = new List<string>();
                // Toolbar callbacks and annotator events interleave in the order pre, creating,
                // create, created.
                host.Annotator.ToolBar.NotifyPreCreateMark = (page, m) => calls.Add("pre");
                host.Annotator.ToolBar.NotifyCreateMark = (page, m) => calls.Add("create");
                host.Annotator.MarkCreating += (s, e) => calls.Add("creating");
                host.Annotator.MarkCreated += (s, e) => calls.Add("created");

                host.Choose("btnRectangle");
                // The drag corners are inclusive, so (20,30) to (119,79) gives width 100 and
                // height 50.
                host.Drag(20, 30, 119, 79);

                ImGearARTRectangle mark = Assert.IsType<ImGearARTRectangle>(host.ArtPage.MarkGet(0));
                Assert.Equal(new[] { 20, 30, 100, 50 }, new[] { mark.Bounds.Left, mark.Bounds.Top, mark.Bounds.Width, mark.Bounds.Height });
                // The default template fills rectangles red.
                Assert.Equal(255, mark.FillColor.Red);
                Assert.True(host.ArtPage.MarkIsSelected(mark));
                Assert.Equal(new[] { "pre", "creating", "create", "created" }, calls);
                Assert.Equal(ImGearARTMarkType.UNKNOWN, host.Annotator.ToolBar.Button);
            }
        }

        [Theory]
        [InlineData(ImGearARTToolBarModes.ART30, "btnEllipse", typeof(ImGearARTEllipse))]
        [InlineData(ImGearARTToolBarModes.ART30, "btnHotSpot", typeof(ImGearARTHotSpot))]
        [InlineData(ImGearARTToolBarModes.ART30, "btnButton", typeof(ImGearARTButton))]
        [InlineData(ImGearARTToolBarModes.ART30, "btnAudio", typeof(ImGearARTAudio))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGFilledRect", typeof(ImGearARTFilledRectangle))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGHollowRect", typeof(ImGearARTHollowRectangle))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGFilledEllipse", typeof(ImGearARTFilledEllipse))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGHollowEllipse", typeof(ImGearARTHollowEllipse))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGHighlighter", typeof(ImGearARTHighlighter))]
        [InlineData(ImGearARTToolBarModes.ART20, "btnLEGRedaction", typeof(ImGearARTRedaction))]
        public void EachRectangleKindToolPreviewsTheDragAndCreatesItsMark(ImGearARTToolBarModes mode, string button, Type type)
        {
            using (Host host = new Host(mode))
            {
                host.Choose(button);
                host.Move(40, 50);
                host.Press(40, 50);
                // While the left button is still held, row 80 inside the drag must show a
                // non-white pixel, the preview of the mark.
                host.Move(140, 110, MouseButtons.Left);
                using (Bitmap view = new Bitmap(host.View.Width, host.View.Height))
                {
                    host.View.DrawToBitmap(view, new Rectangle(Point.Empty, view.Size));
                    bool preview = false;
                    for (int x = 40; x <= 140; x++)
                        preview |= view.GetPixel(x, 80).ToArgb() != Color.White.ToArgb();
                    Assert.True(preview, "no preview inside the dragged area");
                }
                host.Release(140, 110);

                ImGearARTMark mark = host.ArtPage.MarkGet(0);
                Assert.IsType(type, mark);
                // (40,50) to (140,110) with both corners inclusive gives 101 × 61.
                Assert.Equal(new[] { 40, 50, 101, 61 }, Ltwh(mark));
                Assert.True(host.ArtPage.MarkIsSelected(mark));
                Assert.Equal(ImGearARTMarkType.UNKNOWN, host.Annotator.ToolBar.Button);
            }
        }

        [Fact]
        public void AClickWithoutADragOrACancelledMarkCreatingAddsNothing()
        {
            using (Host host = new Host())
            {
                int created = 0;
                host.Annotator.MarkCreated += (s, e) => created++;
                host.Choose("btnRectangle");
                // A click without a drag makes no mark, yet still drops the tool back to UNKNOWN.
                host.Click(60, 60);
                Assert.Empty(host.ArtPage);
                Assert.Equal(ImGearARTMarkType.UNKNOWN, host.Annotator.ToolBar.Button);

                // Setting Cancel in MarkCreating vetoes the mark, and MarkCreated is not raised
                // for it.
                host.Annotator.MarkCreating += (s, e) => e.Cancel = true;
                host.Choose("btnRectangle");
                host.Drag(20, 20, 80, 80);
                Assert.Empty(host.ArtPage);
                Assert.Equal(0, created);
            }
        }

        [Fact]
        public void AClickSelectsAMarkAloneOrAddsItUnderAggregateSelectKeptAcrossToolChoices()
        {
            using (Host host = new Host())
            {
                ImGearARTMark a = Add(host, 20, 20, 50, 50), b = Add(host, 100, 20, 50, 50);
                // Without AggregateSelect a click replaces the selection, so only b ends selected.
                host.Click(40, 40);
                host.Click(120, 40);
                Assert.False(host.ArtPage.MarkIsSelected(a));
                Assert.True(host.ArtPage.MarkIsSelected(b));

                host.Annotator.AggregateSelect = true;
                // Choosing Select again keeps AggregateSelect, so clicking a adds it to b.
                host.Choose("btnSelect");
                host.Click(40, 40);
                Assert.True(host.ArtPage.MarkIsSelected(a));
                Assert.True(host.ArtPage.MarkIsSelected(b));
            }
        }

        [Fact]
        public void DraggingASelectedMarkMovesAllSelectedMarksTogether()
        {
            using (Host host = new Host())
            {
                List<ImGearARTModifyReason> reasons = new List<ImGearARTModifyReason>();
                host.Annotator.ToolBar.NotifyModifyMark = (page, m, reason) => reasons.Add(reason);
                host.Annotator.AggregateSelect = true;
                ImGearARTMark a = Add(host, 20, 20, 50, 50), b = Add(host, 100, 20, 50, 50), c = Add(host, 200, 20, 50, 50);
                // Selecting by click raises no modify callback.
                host.Click(40, 40);
                host.Click(120, 40);
                Assert.Empty(reasons);

                // Dragging b by (+10,+5) moves every selected mark by that offset, leaves the
                // unselected c alone, and reports a single MOVE for the whole group.
                host.Drag(120, 40, 130, 45);
                Assert.Equal(new[] { 30, 25, 50, 50 }, Ltwh(a));
                Assert.Equal(new[] { 110, 25, 50, 50 }, Ltwh(b));
                Assert.Equal(new[] { 200, 20, 50, 50 }, Ltwh(c));
                Assert.Equal(ImGearARTModifyReason.MOVE, Assert.Single(reasons));
            }
        }

        [Fact]
        public void DraggingACornerPastTheOppositeCornerResizesToAPositiveSize()
        {
            using (Host host = new Host())
            {
                List<ImGearARTModifyReason> reasons = new List<ImGearARTModifyReason>();
                host.Annotator.ToolBar.NotifyModifyMark = (page, m, reason) => reasons.Add(reason);
                ImGearARTMark mark = Add(host, 100, 100, 100, 50);
                // Selection makes the handles live: in the body the cursor is SizeAll, on the
                // top-left corner SizeNWSE.
                host.Click(150, 125);
                host.Move(150, 125);
                Assert.Same(Cursors.SizeAll, host.View.Cursor);
                host.Move(100, 100);
                Assert.Same(Cursors.SizeNWSE, host.View.Cursor);

                // The top-left corner goes from (100,100) to (229,179), past the fixed
                // bottom-right corner (199,149), so the rectangle now starts there and spans 229 -
                // 199 + 1 = 31 by 179 - 149 + 1 = 31.
                host.Drag(100, 100, 229, 179);
                Assert.Equal(new[] { 199, 149, 31, 31 }, Ltwh(mark));
                Assert.Equal(ImGearARTModifyReason.RESIZE, Assert.Single(reasons));
            }
        }

        [Fact]
        public void ContextMenuCutCopyDeleteAndReorderActOnTheClickedMark()
        {
            using (Host host = new Host())
            {
                List<ImGearARTMark> deleted = new List<ImGearARTMark>();
                host.Annotator.ToolBar.NotifyDeleteMark = (page, m) => deleted.Add(m);
                // The page's private clipboard list is read to see what Copy and Cut stored.
                IList clipboard = (IList)typeof(ImGearARTPage).GetField("clipboard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.ArtPage);
                ImGearARTMark a = Add(host, 20, 20, 60, 40), b = Add(host, 50, 40, 60, 40);

                // a and b overlap; (25,25) lies in a only and (100,70) in b only, so each command
                // acts on one known mark.
                host.ChooseFromContextMenu(25, 25, "BringToFront");
                // BringToFront moves a to the last index, and SendToBack returns it to 0.
                Assert.Same(a, host.ArtPage.MarkGet(1));
                host.ChooseFromContextMenu(25, 25, "SendToBack");
                Assert.Same(a, host.ArtPage.MarkGet(0));

                host.ChooseFromContextMenu(100, 70, "Copy");
                Assert.Equal(new[] { 50, 40, 60, 40 }, Ltwh((ImGearARTMark)Assert.Single(clipboard)));
                // Copy leaves the page as it was: b is still at index 1.
                Assert.Same(b, host.ArtPage.MarkGet(1));

                host.ChooseFromContextMenu(25, 25, "Cut");
                // Cut replaces the clipboard's content with a and removes a from the page.
                Assert.Equal(new[] { 20, 20, 60, 40 }, Ltwh((ImGearARTMark)Assert.Single(clipboard)));
                Assert.Same(b, Assert.Single(host.ArtPage));

                host.ChooseFromContextMenu(100, 70, "Delete");
                Assert.Empty(host.ArtPage);
                // Only b is reported, so Delete raises NotifyDeleteMark while Cut did not.
                Assert.Equal(new[] { b }, deleted);
            }
        }

        [Fact]
        public void HitTestProbesTwoPixelsAlongTheAxesAndPicksTheTopmostMark()
        {
            using (Host host = new Host())
            {
                ImGearARTMark a = Add(host, 100, 100, 50, 50), b = Add(host, 130, 130, 50, 50);
                Func<int, int, ImGearARTMark> picked = (x, y) =>
                {
                    // Clicking empty page first clears the selection, so each probe reports only
                    // its own hit.
                    host.Click(300, 280);
                    host.Click(x, y);
                    foreach (ImGearARTMark m in host.ArtPage)
                        if (host.ArtPage.MarkIsSelected(m))
                            return m;
                    return null;
                };
                // (140,140) lies in both marks; b, added later, wins.
                Assert.Same(b, picked(140, 140));
                // (98,110) is two pixels left of a's left edge 100 and still hits, while (97,110),
                // three away, misses.
                Assert.Same(a, picked(98, 110));
                // a's bottom edge is 149, so (110,151) is two pixels below it and still hits.
                Assert.Same(a, picked(110, 151));
                Assert.Null(picked(97, 110));
                // (99,99) is only one pixel out on each axis but diagonal, and misses.
                Assert.Null(picked(99, 99));
                // The same point that first gave b now gives a, after a has been clicked.
                Assert.Same(a, picked(140, 140));
            }
        }

        [Fact]
        public void MarqueeSelectsOnlyMarksWhollyInsideInEitherDragDirection()
        {
            using (Host host = new Host())
            {
                ImGearARTMark a = Add(host, 20, 20, 40, 40), b = Add(host, 100, 20, 40, 40), c = Add(host, 200, 100, 40, 40);
                // Dragging up and left from (140,60) to (20,20) still encloses a (20..59) and b
                // (100..139) wholly, and not c.
                host.Drag(140, 60, 20, 20);
                Assert.True(host.ArtPage.MarkIsSelected(a));
                Assert.True(host.ArtPage.MarkIsSelected(b));
                Assert.False(host.ArtPage.MarkIsSelected(c));

                // This drag ends at x 138, one short of b's right edge 139, so b is left out, and
                // the new marquee replaces the earlier selection.
                host.Drag(10, 10, 138, 150);
                Assert.True(host.ArtPage.MarkIsSelected(a));
                Assert.False(host.ArtPage.MarkIsSelected(b));
            }
        }

        [Fact]
        public void ToArrayFilteredKeepsOnlyPointsMoreThanAPixelFromTheLastKeptOne()
        {
            Func<int[], int[]> filter = xy =>
            {
                ImGearPoint[] points = new ImGearPoint[xy.Length / 2];
                for (int i = 0; i < points.Length; i++)
                    points[i] = new ImGearPoint(xy[2 * i], xy[2 * i + 1]);
                List<int> kept = new List<int>();
                foreach (ImGearPoint p in ImGearARTEditProcessor.ToArrayFiltered(points))
                    kept.AddRange(new[] { p.X, p.Y });
                return kept.ToArray();
            };
            // From (0,0), (1,0) is one pixel away and dropped, (2,0) is kept, and (3,0), one from
            // (2,0), is dropped.
            Assert.Equal(new[] { 0, 0, 2, 0 }, filter(new[] { 0, 0, 1, 0, 2, 0, 3, 0 }));
            // (6,6) is dropped; (5,7) is one step from (6,6) but two from the kept (5,5), and is
            // kept, so distance is measured to the last kept point.
            Assert.Equal(new[] { 5, 5, 5, 7 }, filter(new[] { 5, 5, 6, 6, 5, 7 }));
            // Repeated points collapse to the first, and empty input gives empty output.
            Assert.Equal(new[] { 5, 5 }, filter(new[] { 5, 5, 5, 5 }));
            Assert.Empty(filter(new int[0]));
        }

        [Fact]
        public void TheBandUnderThePointChoosesTheResizeHandleAndCursor()
        {
            using (Host host = new Host())
            {
                ImGearRectangle bounds = new ImGearRectangle(100, 100, 100, 50);
                Func<int, int, object[]> handle = (x, y) =>
                {
                    // Fresh controller data for each probe; the handle and cursor are read only
                    // when the call reports a hit.
                    ImGearARTFormsMarkControllerData data = new ImGearARTFormsMarkControllerData(host.Annotator, null);
                    bool hit = ImGearARTFormsRectangleController.UpdateCursorRectangle(bounds, new ImGearPoint(x, y), data);
                    return hit ? new object[] { data.ResizeType, data.Cursor } : null;
                };
                // The bounds span 100..199 by 100..149; (201,151) is two pixels past both far
                // edges and still the south-east corner.
                Assert.Equal(new object[] { ImGearARTFormsResizeType.NorthWest, Cursors.SizeNWSE }, handle(100, 100));
                Assert.Equal(new object[] { ImGearARTFormsResizeType.SouthEast, Cursors.SizeNWSE }, handle(201, 151));
                // (98,149) is two left of the left edge on the bottom row, the south-west corner.
                Assert.Equal(new object[] { ImGearARTFormsResizeType.SouthWest, Cursors.SizeNESW }, handle(98, 149));
                Assert.Equal(new object[] { ImGearARTFormsResizeType.NorthEast, Cursors.SizeNESW }, handle(199, 102));
                // Points two pixels inside the left or right edge at mid-height fall in the West
                // or East band.
                Assert.Equal(new object[] { ImGearARTFormsResizeType.West, Cursors.SizeWE }, handle(102, 125));
                Assert.Equal(new object[] { ImGearARTFormsResizeType.East, Cursors.SizeWE }, handle(197, 125));
                // Two pixels above the top or below the bottom edge at mid-width selects North or
                // South.
                Assert.Equal(new object[] { ImGearARTFormsResizeType.North, Cursors.SizeNS }, handle(150, 98));
                Assert.Equal(new object[] { ImGearARTFormsResizeType.South, Cursors.SizeNS }, handle(150, 151));
                // The centre lies in no band, and (97,125), three left of the edge, is outside
                // every band.
                Assert.Null(handle(150, 125));
                Assert.Null(handle(97, 125));
            }
        }
    }
}
