/*
 * Creates filled rectangle marks from two dragged corner points and moves or resizes them later,
 * taking style from a clone of the annotator's filled rectangle template.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class FilledRectangleController : ImGearARTFormsRectangleController
  {
    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // Left and top are the smaller coordinates, and each size adds 1 so both end pixels count:
      // (3,8) to (3,2) gives left 3, top 2, width 1, height 7, and a click without movement still
      // yields a 1×1 mark.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                              Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      ImGearARTFilledRectangle filledRectangle = (ImGearARTFilledRectangle)createData.Annotator.Templates.FilledRectangle.Clone();
      filledRectangle.X = r.Left;
      filledRectangle.Width = r.Width;
      filledRectangle.Y = r.Top;
      filledRectangle.Height = r.Height;
      return filledRectangle;
    }

    /// <summary>
    /// Assigns position and size straight from the new bounds.
    /// </summary>
    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTFilledRectangle filledRectangle = (ImGearARTFilledRectangle)mark;
      filledRectangle.X = newBounds.Left;
      filledRectangle.Y = newBounds.Top;
      filledRectangle.Width = newBounds.Width;
      filledRectangle.Height = newBounds.Height;
    }
  }
}
