/*
 * Tests for the line-like tools: line, ruler, arrow, the poly marks, protractor, freehand and
 * point. Most tests drive a Host with simulated mouse events and read the marks back from the
 * annotation page. They check each mark's points, type and template colour. Other tests call the
 * mark controllers directly with hand-made points and event data. These check when a mark may be
 * created, when a poly mark closes and which vertex the cursor finds. Pixel reads render the view
 * with DrawToBitmap to see what a poly tool draws while a mark is still in progress.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.Core;
using Xunit;

namespace ImageGear.ART.Forms.Tests
{
    public class LineMarkTests
    {
        static ImGearPoint P(int x, int y)
        {
            return new ImGearPoint(x, y);
        }

        static List<ImGearARTMark> Marks(Host host)
        {
            // Copies the page's marks in enumeration order, so index 0 is the first mark in the
            // page's own order.
            List<ImGearARTMark> marks = new List<ImGearARTMark>();
            foreach (ImGearARTMark mark in host.ArtPage)
                marks.Add(mark);
            return marks;
        }

        static ImGearARTMark Last(Host host)
        {
            List<ImGearARTMark> marks = Marks(host);
            // With no marks, the index is -1 and the list throws.
            return marks[marks.Count - 1];
        }

        /// <summary>Clicks each point, the last one twice, as a user ends a poly mark.</summary>
        static void ClickPoints(Host host, params Point[] points)
        {
            // Each point gets one click, which already adds the last vertex; the extra press with
            // a click count of 2 then ends the mark. Three points give three vertices, as the
            // expected arrays below show.
            foreach (Point p in points)
                host.Click(p.X, p.Y);
            Point end = points[points.Length - 1];
            host.Press(end.X, end.Y, MouseButtons.Left, 2);
            host.Release(end.X, end.Y);
        }

        /// <summary>Presses at the first point, drags through the others and releases at the last.</summary>
        static void Stroke(Host host, params Point[] points)
        {
            // Unlike Host.Drag, no in-between moves are sent, so each given point is exactly one
            // move event with the left button held.
            host.Move(points[0].X, points[0].Y);
            host.Press(points[0].X, points[0].Y);
            for (int i = 1; i < points.Length; i++)
                host.Move(points[i].X, points[i].Y, MouseButtons.Left);
            Point end = points[points.Length - 1];
            host.Release(end.X, end.Y);
        }

        static Color PixelAt(Host host, int x, int y)
        {
            // A new bitmap on each call renders the view as it is now, including the outline of a
            // mark still being drawn.
            using (Bitmap bitmap = new Bitmap(host.View.Width, host.View.Height))
            {
                host.View.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return bitmap.GetPixel(x, y);
            }
        }

        [Fact]
        public void DraggingWithLineRulerAndArrowCreatesTheMarkBetweenTheEndsInTheTemplatesStyle()
        {
            using (Host host = new Host())
            {
                host.Choose("btnLine");
                host.Drag(20, 30, 120, 80);
                ImGearARTLine line = Assert.IsType<ImGearARTLine>(Last(host));
                Assert.Equal(new[] { P(20, 30), P(120, 80) }, line.SelectionPoints);
                // Assert.Same checks that the mark holds the template's colour object itself, not
                // an equal copy.
                Assert.Same(host.Annotator.Templates.Line.Color, line.Color);

                host.Choose("btnRuler");
                host.Drag(20, 150, 220, 150);
                ImGearARTRuler ruler = Assert.IsType<ImGearARTRuler>(Last(host));
                Assert.Equal(new[] { P(20, 150), P(220, 150) }, ruler.SelectionPoints);
                Assert.Same(host.Annotator.Templates.Ruler.Color, ruler.Color);
                // The test image states no resolution, so the ruler measures at 300 dots per inch.
                Assert.Equal(0, host.View.Page.DIB.ImageResolution.XNumerator);
                IImGearResolution r = ruler.Resolution;
                Assert.Equal(new[] { 300, 1, 300, 1 }, new[] { r.XNumerator, r.XDenominator, r.YNumerator, r.YDenominator });
                Assert.Equal(ImGearResolutionUnits.INCHES, r.Units);
            }
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                host.Choose("btnLEGArrow");
                host.Drag(30, 40, 130, 40);
                ImGearARTArrow arrow = Assert.IsType<ImGearARTArrow>(Last(host));
                Assert.Equal(new[] { P(30, 40), P(130, 40) }, arrow.SelectionPoints);
                Assert.Same(host.Annotator.Templates.Arrow.Color, arrow.Color);
            }
        }

        [Fact]
        public void ClicksAddVerticesADoubleClickEndsThePolyMarkAndARightClickCancelsIt()
        {
            Point[] clicks = { new Point(50, 50), new Point(150, 60), new Point(100, 150) };
            ImGearPoint[] expected = { P(50, 50), P(150, 60), P(100, 150) };
            using (Host host = new Host())
            {
                host.Choose("btnPolygon");
                // After two clicks, the pending shape follows the mouse. At (100, 150), pixel
                // (100, 90) lies inside the triangle and is darker than white, while (100, 200)
                // lies outside and is pure white.
                host.Click(50, 50);
                host.Click(150, 60);
                host.Move(100, 150);
                Assert.True(PixelAt(host, 100, 90).R < 230);
                Assert.Equal(255, PixelAt(host, 100, 200).R);
                // Moving to (100, 250) stretches the triangle over (100, 200): at y 200 its edges
                // run from about x 87 to 113.
                host.Move(100, 250);
                Assert.True(PixelAt(host, 100, 200).R < 230);
                // The right click discards the pending shape: no mark is made, and (100, 200)
                // turns white again.
                host.Press(100, 250, MouseButtons.Right);
                host.Release(100, 250, MouseButtons.Right);
                Assert.Empty(Marks(host));
                Assert.Equal(255, PixelAt(host, 100, 200).R);

                // The same three clicks with each tool add one mark per tool, in the order of the
                // type list checked below.
                foreach (string button in new[] { "btnPolygon", "btnPolyline", "btnCurve", "btnPolyRuler" })
                {
                    host.Choose(button);
                    ClickPoints(host, clicks);
                    Assert.Equal(expected, ((ImGearARTSelection)Last(host)).SelectionPoints);
                }
                Assert.Equal(new[] { ImGearARTMarkType.POLYGON, ImGearARTMarkType.POLYLINE, ImGearARTMarkType.CURVE, ImGearARTMarkType.POLYRULER },
                    Marks(host).ConvertAll(m => m.Type).ToArray());
            }
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                host.Choose("btnLEGFilledPolygon");
                ClickPoints(host, clicks);
                // The ART20 polygons expose their vertices as Points rather than SelectionPoints.
                Assert.Equal(expected, Assert.IsType<ImGearARTFilledPolygon>(Last(host)).Points);
                host.Choose("btnLEGHollowPolygon");
                ClickPoints(host, clicks);
                Assert.Equal(expected, Assert.IsType<ImGearARTHollowPolygon>(Last(host)).Points);
            }
        }

        [Fact]
        public void ThreeClicksGiveTheProtractorItsStartHeadAndEnd()
        {
            using (Host host = new Host())
            {
                host.Choose("btnProtractor");
                host.Click(50, 150);
                host.Click(120, 100);
                // The third click creates the protractor at once, without a double click.
                host.Click(200, 160);
                ImGearARTProtractor protractor = Assert.IsType<ImGearARTProtractor>(Last(host));
                Assert.Equal(new[] { P(50, 150), P(120, 100), P(200, 160) }, protractor.SelectionPoints);
            }
        }

        [Fact]
        public void AFreehandDragIsAPolylineInArt30AndAFreeLineInArt20()
        {
            Point[] loop = { new Point(50, 50), new Point(150, 50), new Point(150, 150), new Point(60, 70) };
            using (Host host = new Host())
            {
                // Auto-close is switched on only in the ART30 host; the ART20 free line below is
                // made without it and stays open.
                host.Annotator.IsPolylineAutoCloseEnabled = true;
                host.Choose("btnFreehand");
                Stroke(host, loop);
                ImGearARTPolyline polyline = Assert.IsType<ImGearARTPolyline>(Last(host));
                // Each move of the stroke became one vertex, the press point included.
                Assert.Equal(new[] { P(50, 50), P(150, 50), P(150, 150), P(60, 70) }, polyline.Points);
                Assert.Same(host.Annotator.Templates.Polyline.Color, polyline.Color);
                // The end lies within PolyMarkPointRadiusThreshold (50) of the start.
                Assert.True(polyline.IsClosed);
            }
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                host.Choose("btnFreehand");
                Stroke(host, loop);
                ImGearARTFreeLine freeLine = Assert.IsType<ImGearARTFreeLine>(Last(host));
                Assert.Equal(new[] { P(50, 50), P(150, 50), P(150, 150), P(60, 70) }, freeLine.SelectionPoints);
                Assert.Same(host.Annotator.Templates.Freehand.Color, freeLine.Color);
                Assert.False(freeLine.IsClosed);
            }
        }

        [Fact]
        public void AClickWithThePointToolCreatesAPointMarkThere()
        {
            using (Host host = new Host())
            {
                host.Choose("btnPoint");
                host.Click(100, 120);
                ImGearARTPoint point = Assert.IsType<ImGearARTPoint>(Last(host));
                ImGearRectangle b = point.Bounds;
                // The point mark is centred on the click; the centre is the midpoint of its bounds
                // with integer division.
                Assert.Equal(new[] { 100, 120 }, new[] { (b.Left + b.Right) / 2, (b.Top + b.Bottom) / 2 });
                Assert.Same(host.Annotator.Templates.Point.Color, point.Color);
            }
        }

        [Fact]
        public void DraggingAVertexOfASelectedMarkMovesThatPointAlone()
        {
            using (Host host = new Host())
            {
                host.Choose("btnProtractor");
                host.Click(50, 150);
                host.Click(120, 100);
                host.Click(200, 160);
                ImGearARTProtractor protractor = (ImGearARTProtractor)Last(host);
                Assert.True(host.ArtPage.MarkIsSelected(protractor));

                // The protractor stays selected after its third click, and one pixel off its head
                // vertex already shows the hand cursor.
                host.Move(121, 101);
                Assert.Equal(Cursors.Hand, host.View.Cursor);
                host.Drag(121, 101, 131, 61);
                // The vertex lands on the mouse position, (131, 61), not on its old place moved by
                // the drag, which would be (130, 60); the other two vertices stay put.
                Assert.Equal(new[] { P(50, 150), P(131, 61), P(200, 160) }, protractor.SelectionPoints);
            }
        }

        [Fact]
        public void LineMarksAreHitOnTheirLinesMovedMarqueeSelectedAndCut()
        {
            using (Host host = new Host())
            {
                host.Choose("btnLine");
                host.Drag(20, 30, 120, 80);
                host.Choose("btnCurve");
                ClickPoints(host, new Point(250, 220), new Point(300, 280), new Point(380, 220));
                ImGearARTLine line = (ImGearARTLine)Marks(host)[0];
                ImGearARTCurve curve = (ImGearARTCurve)Marks(host)[1];

                // (70, 55) lies on the line: 30 + (70 - 20) / 2 = 55. The drag by (10, 20) then
                // moves both ends by that amount.
                host.Click(70, 55);
                Assert.True(host.ArtPage.MarkIsSelected(line));
                Assert.False(host.ArtPage.MarkIsSelected(curve));
                host.Drag(70, 55, 80, 75);
                Assert.Equal(new[] { P(30, 50), P(130, 100) }, line.SelectionPoints);

                // On the drawn curve, 9 pixels below the straight line between its first two points.
                host.Click(265, 247);
                Assert.True(host.ArtPage.MarkIsSelected(curve));
                Assert.False(host.ArtPage.MarkIsSelected(line));

                // The marquee from (5, 5) to (390, 290) encloses both the moved line and the
                // curve.
                host.Drag(5, 5, 390, 290);
                Assert.True(host.ArtPage.MarkIsSelected(line) && host.ArtPage.MarkIsSelected(curve));

                // (80, 75) is on the moved line: 50 + (80 - 30) / 2 = 75. After the cut, the page
                // holds only the curve.
                host.ChooseFromContextMenu(80, 75, "Cut");
                Assert.Equal(new ImGearARTMark[] { curve }, Marks(host));
            }
        }

        [Fact]
        public void PolyControllersCreateOnEnoughPointsAndTheMultiClickMarksOnlyOnADoubleClick()
        {
            ImGearPoint[] one = { P(1, 1) }, two = { P(1, 1), P(9, 9) }, three = { P(1, 1), P(9, 9), P(20, 1) };
            // The two event data differ only in their click count, 1 or 2; the other arguments are
            // null because CanCreateMark is only fed points and this data.
            ImGearARTFormsCreateMarkData click = new ImGearARTFormsCreateMarkData(
                new ImGearARTFormsMouseEventArgs(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), null, null);
            ImGearARTFormsCreateMarkData doubleClick = new ImGearARTFormsCreateMarkData(
                new ImGearARTFormsMouseEventArgs(null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)), null, null);

            PolygonController polygon = new PolygonController();
            // Per the assertions: the polygon needs at least two points and a double click; the
            // line needs two points; the protractor needs three; freehand needs two.
            Assert.False(polygon.CanCreateMark(one, doubleClick));
            Assert.False(polygon.CanCreateMark(three, click));
            Assert.True(polygon.CanCreateMark(two, doubleClick));

            Assert.False(new LineController().CanCreateMark(one, click));
            Assert.True(new LineController().CanCreateMark(two, click));
            Assert.False(new ProtractorController().CanCreateMark(two, doubleClick));
            Assert.True(new ProtractorController().CanCreateMark(three, click));
            Assert.False(new FreehandController().CanCreateMark(one, click));
            Assert.True(new FreehandController().CanCreateMark(two, click));
        }

        [Fact]
        public void APolyMarkClosesWhenItsTemplateIsClosedOrItsEndIsWithinTheThresholdOfItsStart()
        {
            using (Host host = new Host())
            {
                ImGearARTForms forms = host.Annotator;
                // Distances from the start (0, 0): near ends at (30, 40), exactly 50 away (900 +
                // 1600 = 2500); far ends at (30, 41), just over 50. So an end at exactly the
                // threshold still closes.
                ImGearPoint[] far = { P(0, 0), P(100, 0), P(30, 41) };
                ImGearPoint[] near = { P(0, 0), P(100, 0), P(30, 40) };

                Assert.False(ImGearARTFormsPolyController.MustClosePolyMark(forms, near));
                forms.IsPolylineAutoCloseEnabled = true;
                Assert.True(ImGearARTFormsPolyController.MustClosePolyMark(forms, near));
                Assert.False(ImGearARTFormsPolyController.MustClosePolyMark(forms, far));
                forms.IsPolylineAutoCloseEnabled = false;
                // With auto-close off, a closed template alone makes even the far mark close.
                forms.PolyMarkCurrentTemplateClosed = true;
                Assert.True(ImGearARTFormsPolyController.MustClosePolyMark(forms, far));
            }
        }

        [Fact]
        public void AFreehandDragThatRetracesItsPathRollsBackOnlyWithAutoRollback()
        {
            Point[] retrace = { new Point(100, 100), new Point(100, 200), new Point(150, 200), new Point(200, 200), new Point(150, 200) };
            using (Host host = new Host(ImGearARTToolBarModes.ART20))
            {
                host.Choose("btnFreehand");
                Stroke(host, retrace);
                // Without rollback, every point of the stroke is kept, the retraced one included.
                Assert.Equal(new[] { P(100, 100), P(100, 200), P(150, 200), P(200, 200), P(150, 200) }, ((ImGearARTFreeLine)Last(host)).SelectionPoints);

                // Going back to (150, 200) encloses no area with the points since then, so they
                // are rolled back; the step from (150, 200) to (200, 200) encloses a fat enough
                // area with the start and stays.
                host.Annotator.IsPolyMarkAutoRollbackEnabled = true;
                // Choosing the tool again starts a new free line, so the second stroke is checked
                // on its own mark.
                host.Choose("btnFreehand");
                Stroke(host, retrace);
                Assert.Equal(new[] { P(100, 100), P(100, 200), P(150, 200) }, ((ImGearARTFreeLine)Last(host)).SelectionPoints);
            }
        }

        [Fact]
        public void OverASelectedMarkTheCursorFindsTheFirstVertexWithinTheClickPrecision()
        {
            using (Host host = new Host())
            {
                // The vertices (50, 10) and (52, 10) are both near (52, 12). The nearer one is
                // (52, 10), 2 pixels away, against about 2.8, yet the earlier vertex, id 1, is the
                // one found.
                ImGearARTPolyline mark = new ImGearARTPolyline(new[] { P(10, 10), P(50, 10), P(52, 10) }, null, ImGearARTPenStyle.SolidPen, 1, 255, false);
                ImGearARTFormsMarkControllerData data = new ImGearARTFormsMarkControllerData(host.Annotator, null);
                PolylineController controller = new PolylineController();

                controller.ManageCursor(mark, P(52, 12), data);
                Assert.Equal(1, data.PointId);
                Assert.Equal(Cursors.Hand, data.Cursor);

                // At (30, 13) no vertex is near; the assertions show that PointId keeps 1 and the
                // SizeAll cursor set here stays.
                data.Cursor = Cursors.SizeAll;
                controller.ManageCursor(mark, P(30, 13), data);
                Assert.Equal(1, data.PointId);
                Assert.Equal(Cursors.SizeAll, data.Cursor);
            }
        }
    }
}
