// Stand-in for the imaging SDK's file formats (ImageGear.Formats): loads the image formats that
// System.Drawing reads. The real SDK can't be had here; this is written from the library's calls.
using System.Drawing;
using System.IO;
using ImageGear.Core;

namespace ImageGear.Formats
{
    public static class ImGearFileFormats
    {
        /// <summary>
        /// Reads page pageNumber (a frame of a multi-page TIFF or GIF) of an image stream; a stream
        /// that holds no image raises an ImGearException.
        /// </summary>
        public static ImGearPage LoadPage(Stream stream, int pageNumber)
        {
            Image image;
            try
            {
                image = Image.FromStream(stream);
            }
            catch (System.ArgumentException)
            {
                ImGearException.ThrowError(ImGearErrorCodes.ERR_BAD_PARAMETER, "The stream holds no image that can be read.");
                throw;
            }
            using (image)
            {
                if (pageNumber > 0)
                    image.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, pageNumber);
                Bitmap bitmap = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                // An image that states no resolution reads as 96 dpi through System.Drawing; that
                // is taken as no absolute resolution.
                bool stated = (image.Flags & (int)System.Drawing.Imaging.ImageFlags.HasRealDpi) != 0;
                ImGearResolution resolution = stated
                    ? new ImGearResolution((int)System.Math.Round(image.HorizontalResolution), 1, (int)System.Math.Round(image.VerticalResolution), 1, ImGearResolutionUnits.INCHES)
                    : new ImGearResolution(0, 1, 0, 1, ImGearResolutionUnits.NO_ABS);
                return new ImGearPage(new ImGearDIB(bitmap, resolution));
            }
        }
    }
}
