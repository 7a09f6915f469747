/*
 * Creates text stamp marks from a dragged rectangle, cloning the annotator's stamp template and
 * filling the text with the current date and time; resizing copies new bounds directly.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART.Forms;
using ImageGear.ART;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class TextStampController : TextBaseController
  {
    #region ImGearARTFormsMarkController Members

    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // The rectangle uses the smaller of the two coordinates and adds 1 to each span, so (7,3)
      // and (1,3) give left 1, width 7 and height 1.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                                         Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      ImGearARTTextStamp textStamp = (ImGearARTTextStamp)createData.Annotator.Templates.Stamp.Clone();
      textStamp.X = r.Left;
      textStamp.Width = r.Width;
      textStamp.Y = r.Top;
      textStamp.Height = r.Height;
      // Formatted with DateTime's default string for the current culture, so the text differs by
      // locale.
      textStamp.Text = System.DateTime.Now.ToString();
      return textStamp;
    }

    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTTextStamp textStamp = (ImGearARTTextStamp)mark;
      textStamp.X = newBounds.Left;
      textStamp.Y = newBounds.Top;
      textStamp.Width = newBounds.Width;
      textStamp.Height = newBounds.Height;
    }
    #endregion
  }
}
