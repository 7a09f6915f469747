// Stand-in for the imaging SDK's display and page view (ImageGear.Display, ImageGear.Windows.Forms):
// a scrolling control that paints its page's image, then the marks of the ART page its display
// holds, then raises AfterDrawEvent. The real SDK can't be had here; this is written from the
// library's calls and from what a host needs to give the view its page.
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;

namespace ImageGear.Display
{
    /// <summary>What a page view shows: an image page and the ART page drawn over it.</summary>
    public class ImGearPageDisplay
    {
        public ImGearPageDisplay(ImGearPage page)
        {
            Page = page;
            Orientation = new ImGearOrientation(ImGearOrientationModes.E0);
        }

        public IImGearOrientation Orientation { get; private set; }
        public ImGearPage Page { get; private set; }

        /// <summary>The marks drawn over the image; the host gives the annotator's page here.</summary>
        public ImGearARTPage ARTPage { get; set; }
    }

    /// <summary>Directions of ImGearARTPage.ConvertCoordinates; every spelling of one direction has one value.</summary>
    public enum ImGearCoordConvModes
    {
        Default = 0,
        ImageToDevice = Default,
        ImGear_COORDCONVMODE_IMAGETOGRAPHICS = Default,
        DISPLAY_POINT_TO_IMAGE_POINT = 1,
        ImGear_COORDCONVMODE_GRAPHICSTOIMAGE = DISPLAY_POINT_TO_IMAGE_POINT,
    }

    public enum ImGearFitModes
    {
        FitToDevice,
        FitToWidth,
        FitToHeight,
        ActualSize,
    }

    public enum ImGearAlignmentHModes
    {
        Left = 0x00,
        Center = 0x10,
        Right = 0x20,
    }

    public enum ImGearAlignmentVModes
    {
        Top,
        Center,
        Bottom,
    }
}

namespace ImageGear.Windows.Forms
{
    public class ImGearAfterDrawEventArgs : EventArgs
    {
        public readonly Graphics graphics;

        internal ImGearAfterDrawEventArgs(Graphics graphics)
        {
            this.graphics = graphics;
        }
    }

    public class ImGearPageView : UserControl
    {
        ImGearPageDisplay display;

        public ImGearPageView()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = Color.DimGray;
        }

        /// <summary>What the view shows; the host sets it.</summary>
        public ImGearPageDisplay Display
        {
            get { return display; }
            set
            {
                display = value;
                AutoScrollMinSize = Page != null ? new Size(Page.DIB.Width, Page.DIB.Height) : Size.Empty;
                Invalidate();
            }
        }

        public ImGearPage Page
        {
            get { return display != null ? display.Page : null; }
        }

        /// <summary>Raised after each paint, with the Graphics in display coordinates.</summary>
        public event EventHandler<ImGearAfterDrawEventArgs> AfterDrawEvent;

        /// <summary>Repaints the view at once.</summary>
        public new void Update()
        {
            Invalidate();
            base.Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (display == null)
                return;
            Graphics g = e.Graphics;
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            if (Page != null)
                g.DrawImage(Page.DIB.Bitmap, 0, 0, Page.DIB.Width, Page.DIB.Height);
            if (display.ARTPage != null)
                display.ARTPage.Draw(g);
            g.Restore(state);
            if (AfterDrawEvent != null)
                AfterDrawEvent(this, new ImGearAfterDrawEventArgs(g));
        }
    }
}
