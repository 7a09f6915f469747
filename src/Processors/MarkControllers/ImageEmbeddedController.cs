/*
 * Creates embedded image marks: after the user picks a file in a modal open dialog, a page is
 * loaded from that file and attached to a clone of the ImageEmbedded template placed on the box
 * spanned by the first two points. Cancelling the dialog makes CreateMark return null, so callers
 * must handle getting no mark. UpdateBounds resizes an existing embedded image mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;
using ImageGear.Formats;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class ImageEmbeddedController : ImGearARTFormsRectangleController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            // The box above is computed before the dialog opens, from the first two points.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Load Image for Embedding";
            openDialog.Filter = "All Files (*.*)|*.*";
            openDialog.DefaultExt = "*.*";
            openDialog.FilterIndex = 1;
            openDialog.RestoreDirectory = true;

            // ShowDialog blocks until the user closes the dialog; any result other than OK takes
            // the null branch.
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // The file is opened with FileMode.Open, so a missing file throws; the using block
                // closes the stream on return, after LoadPage has read the page from it.
                using (FileStream stream = new FileStream(openDialog.FileName, FileMode.Open))
                {
                    openDialog.Dispose();
                    ImGearPage page = ImGearFileFormats.LoadPage(stream, 0);

                    ImGearARTImageEmb imageEmb = (ImGearARTImageEmb)createData.Annotator.Templates.ImageEmbedded.Clone();
                    imageEmb.X = rectangle.Left;
                    imageEmb.Width = rectangle.Width;
                    imageEmb.Y = rectangle.Top;
                    imageEmb.Height = rectangle.Height;
                    // Orientation follows the annotator's page, as for linked image marks.
                    imageEmb.Orientation = GetHorizontalOrientation(createData.Annotator.Page.Orientation.Value);
                    imageEmb.Page = page;
                    return imageEmb;
                }
            }
            else
            {
                // Disposed here as well because the OK branch disposes the dialog only inside its
                // own block.
                openDialog.Dispose();
                return null;
            }
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            ImGearARTImageEmb annoImage = (ImGearARTImageEmb)mark;
            annoImage.X = newBounds.Left;
            annoImage.Y = newBounds.Top;
            annoImage.Width = newBounds.Width;
            annoImage.Height = newBounds.Height;
        }
    }
}
