// Stand-in for the imaging SDK's image marks (ImageGear.ART): image, embedded image and image
// reference, each drawing an image page in its bounds. The real SDK can't be had here; this is
// written from the library's calls and draws plainly with System.Drawing.
using System;
using System.Drawing;
using System.IO;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;

namespace ImageGear.ART
{
    /// <summary>The shared part of the image marks: their page and how it is laid out in the bounds.</summary>
    public abstract class ImGearARTImageBase : ImGearARTMark
    {
        internal ImGearPage page;
        string fileName;

        internal ImGearARTImageBase(ImGearARTMarkType type, IImGearRectangle rect)
            : base(type, rect)
        {
            FitMode = ImGearFitModes.FitToDevice;
            Orientation = ImGearOrientationModes.E0;
            AspectRatio = 1;
        }

        public ImGearAlignmentHModes AlignmentH { get; set; }
        public ImGearAlignmentVModes AlignmentV { get; set; }
        public double AspectRatio { get; set; }
        public ImGearFitModes FitMode { get; set; }
        public ImGearOrientationModes Orientation { get; set; }
        public int X { set { SetX(value); } }
        public int Y { set { SetY(value); } }
        public int Width { set { SetWidth(value); } }
        public int Height { set { SetHeight(value); } }

        /// <summary>
        /// The image file; setting it loads the file's first page, and a file that doesn't exist leaves the
        /// mark empty. Clearing the name keeps the page, which the mark then holds alone.
        /// </summary>
        internal string File
        {
            get { return fileName; }
            set
            {
                fileName = value;
                if (string.IsNullOrEmpty(value))
                    return;
                page = null;
                if (!System.IO.File.Exists(value))
                    return;
                using (FileStream stream = new FileStream(value, FileMode.Open, FileAccess.Read))
                    page = ImGearFileFormats.LoadPage(stream, 0);
            }
        }

        internal override void Draw(Graphics graphics)
        {
            Rectangle a = Area;
            if (page == null)
            {
                graphics.DrawRectangle(Pens.Gray, a.X, a.Y, a.Width - 1, a.Height - 1);
                return;
            }
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.IntersectClip(a);
            // The page is drawn turned to the mark's orientation.
            using (Bitmap image = (Bitmap)page.DIB.Bitmap.Clone())
            {
                image.RotateFlip(turns[(int)Orientation - 1]);
                graphics.DrawImage(image, Placement(a));
            }
            graphics.Restore(state);
        }

        /// <summary>
        /// Where the page lies in the area: turned by the orientation and stretched by the aspect
        /// ratio, scaled by the fit mode (the whole page, the width, the height, or one image pixel
        /// to one pixel), then placed by the alignment; the area clips it.
        /// </summary>
        internal RectangleF Placement(Rectangle a)
        {
            // The page's width is stretched by the aspect ratio; a quarter turn (orientations 5 to 8) swaps its sides.
            float width = page.DIB.Width * (float)(AspectRatio > 0 ? AspectRatio : 1), height = page.DIB.Height, scale;
            if ((int)Orientation >= (int)ImGearOrientationModes.E270H)
            {
                scale = width;
                width = height;
                height = scale;
            }
            switch (FitMode)
            {
                case ImGearFitModes.FitToWidth:
                    scale = a.Width / width;
                    break;
                case ImGearFitModes.FitToHeight:
                    scale = a.Height / height;
                    break;
                case ImGearFitModes.ActualSize:
                    scale = 1;
                    break;
                default:
                    scale = Math.Min(a.Width / width, a.Height / height);
                    break;
            }
            width *= scale;
            height *= scale;
            // Left, Center and Right are 0x00, 0x10 and 0x20; Top, Center and Bottom are 0, 1 and 2.
            return new RectangleF(a.X + (a.Width - width) * ((int)AlignmentH >> 4) / 2,
                a.Y + (a.Height - height) * (int)AlignmentV / 2, width, height);
        }

        // The turn and flip of each orientation, in the order of ImGearOrientationModes' values 1..8.
        static readonly RotateFlipType[] turns =
        {
            RotateFlipType.RotateNoneFlipNone, RotateFlipType.RotateNoneFlipX, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate180FlipX,
            RotateFlipType.Rotate270FlipX, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate90FlipX, RotateFlipType.Rotate270FlipNone,
        };
    }

    public class ImGearARTImage : ImGearARTImageBase
    {
        public ImGearARTImage(IImGearRectangle rect)
            : base(ImGearARTMarkType.IMAGE, rect)
        {
        }

        public string FileName { get { return File; } set { File = value; } }

        /// <summary>The page the mark shows; a host may give it a page of its own, such as a vector page.</summary>
        public ImGearPage Page { get { return page; } set { page = value; } }
    }

    public class ImGearARTImageEmb : ImGearARTImageBase
    {
        public ImGearARTImageEmb(IImGearRectangle rect)
            : base(ImGearARTMarkType.IMAGE_EMBEDDED, rect)
        {
        }

        public ImGearPage Page { get { return page; } set { page = value; } }
    }

    public class ImGearARTImageRef : ImGearARTImageBase
    {
        public ImGearARTImageRef(IImGearRectangle rect)
            : base(ImGearARTMarkType.IMAGE_REFERENCE, rect)
        {
        }

        public ImGearARTImageRef(IImGearRectangle rect, string fileName)
            : this(rect)
        {
            File = fileName;
        }

        public string FileName { get { return File; } set { File = value; } }
    }
}
