// Stand-in for the imaging SDK's annotation page (ImageGear.ART.ImGearARTPage): the ordered list of
// marks of one image page, with their selection, clipboard, hit test and coordinate conversion.
// The real SDK can't be had here; this is written from the library's calls.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Windows.Forms;

namespace ImageGear.ART
{
    public class ImGearARTPage : IEnumerable
    {
        // Drawing order: the last mark is on top.
        readonly List<ImGearARTMark> marks = new List<ImGearARTMark>();
        readonly HashSet<ImGearARTMark> selected = new HashSet<ImGearARTMark>();
        // Clones of the marks last cut or copied.
        readonly List<ImGearARTMark> clipboard = new List<ImGearARTMark>();

        public ImGearARTPage()
        {
            Orientation = new ImGearOrientation(ImGearOrientationModes.E0);
        }

        public IImGearOrientation Orientation { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return marks.GetEnumerator();
        }

        public ImGearARTMark MarkGet(int index)
        {
            return marks[index];
        }

        /// <summary>Appends the mark on top of the others and returns its index.</summary>
        public int AddMark(ImGearARTMark mark, ImGearARTCoordinatesType coordinatesType)
        {
            marks.Add(mark);
            return marks.Count - 1;
        }

        public void MarkSelect(ImGearARTMark mark, bool select)
        {
            if (select && marks.Contains(mark))
                selected.Add(mark);
            else
                selected.Remove(mark);
        }

        public bool MarkIsSelected(ImGearARTMark mark)
        {
            return selected.Contains(mark);
        }

        public bool MarkIsSelected(int index)
        {
            return selected.Contains(marks[index]);
        }

        public void SelectMarks(bool select)
        {
            selected.Clear();
            if (select)
                selected.UnionWith(marks);
        }

        public void MarkBringToFront(ImGearARTMark mark)
        {
            if (marks.Remove(mark))
                marks.Add(mark);
        }

        public void MarkSendToBack(ImGearARTMark mark)
        {
            if (marks.Remove(mark))
                marks.Insert(0, mark);
        }

        /// <summary>Removes the mark; an applied encryption mark gives the page its pixels back first.</summary>
        public void MarkRemove(ImGearARTMark mark)
        {
            if (mark is ImGearARTEncryption)
                ((ImGearARTEncryption)mark).Decrypt();
            marks.Remove(mark);
            selected.Remove(mark);
        }

        public void RemoveMarks(ICollection marks)
        {
            foreach (ImGearARTMark mark in marks)
                MarkRemove(mark);
        }

        public void CopyMarks(ICollection marks)
        {
            clipboard.Clear();
            foreach (ImGearARTMark mark in marks)
                clipboard.Add(mark.Clone());
        }

        public void CutMarks(ICollection marks)
        {
            CopyMarks(marks);
            RemoveMarks(marks);
        }

        /// <summary>The index of the topmost visible mark under the display point, or -1.</summary>
        public int HitTest(ImGearPoint point, ImGearPageView pageView, ImGearPageDisplay display, Graphics graphics, int a, int b)
        {
            ImGearPoint[] p = { point };
            ConvertCoordinates(pageView, display, graphics, ImGearCoordConvModes.DISPLAY_POINT_TO_IMAGE_POINT, p);
            for (int i = marks.Count - 1; i >= 0; i--)
            {
                if (marks[i].Visible && marks[i].HitTest(new Point(p[0].X, p[0].Y)))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Converts the points in place between the view's display coordinates and image
        /// coordinates, through the view's scroll offset.
        /// </summary>
        public void ConvertCoordinates(ImGearPageView pageView, ImGearPageDisplay display, Graphics graphics, ImGearCoordConvModes mode, ImGearPoint[] points)
        {
            if (pageView == null)
                return;
            Point offset = pageView.AutoScrollPosition;
            int sign = mode == ImGearCoordConvModes.DISPLAY_POINT_TO_IMAGE_POINT ? -1 : 1;
            for (int i = 0; i < points.Length; i++)
                points[i] = new ImGearPoint(points[i].X + sign * offset.X, points[i].Y + sign * offset.Y);
        }

        /// <summary>Draws the visible marks in image coordinates, with handles on the selected ones.</summary>
        internal void Draw(Graphics graphics)
        {
            foreach (ImGearARTMark mark in marks)
            {
                if (mark.Visible)
                    mark.Draw(graphics);
            }
            foreach (ImGearARTMark mark in marks)
            {
                if (!mark.Visible || !selected.Contains(mark))
                    continue;
                foreach (Point handle in mark.Handles)
                {
                    graphics.FillRectangle(Brushes.White, handle.X - 2, handle.Y - 2, 5, 5);
                    graphics.DrawRectangle(Pens.Black, handle.X - 2, handle.Y - 2, 4, 4);
                }
            }
        }
    }
}
