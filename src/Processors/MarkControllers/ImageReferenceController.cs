/*
 * Creates image reference marks. After the user drags a rectangle, a file picker asks for the
 * image file, and the mark is built from the rectangle and the chosen path with an orientation
 * taken from the page. Resizing later copies new bounds straight onto the mark.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms;
using System.Windows.Forms;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class ImageReferenceController : ImGearARTFormsRectangleController
  {
    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // Inclusive rectangle from the first two points: (2,2) and (11,6) give width 10 and height
      // 5.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                              Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      OpenFileDialog openDlg = new OpenFileDialog();
      openDlg.Title = "Load Image Reference";
      openDlg.Filter = "All Files (*.*)|*.*";
      openDlg.DefaultExt = "*.*";
      openDlg.FilterIndex = 1;
      // The dialog is disposed on both branches before returning.
      openDlg.RestoreDirectory = true;
      // Cancelling the dialog yields no mark.
      if (openDlg.ShowDialog() == DialogResult.OK)
      {
        ImGearARTImageRef imageRef = new ImGearARTImageRef(r, openDlg.FileName);
        openDlg.Dispose();
        // GetHorizontalOrientation comes from the base class and is given the page's orientation
        // value.
        imageRef.Orientation = GetHorizontalOrientation(createData.Annotator.Page.Orientation.Value);
        return imageRef;
      }
      else
      {
        openDlg.Dispose();
        return null;
      }
    }

    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTImageRef imageRefMark = (ImGearARTImageRef)mark;
      imageRefMark.X = newBounds.Left;
      imageRefMark.Y = newBounds.Top;
      imageRefMark.Width = newBounds.Width;
      imageRefMark.Height = newBounds.Height;
    }
  }
}
