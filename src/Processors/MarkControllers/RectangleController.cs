/*
 * Creates and resizes plain rectangle marks, cloning the annotator's rectangle template and
 * applying the dragged bounds.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class RectangleController : ImGearARTFormsRectangleController
  {
    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // Built from the first two points, with the smaller coordinate as origin and sizes that
      // include both ends: (0,0) and (9,4) give width 10 and height 5.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                              Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      ImGearARTRectangle rectangle = (ImGearARTRectangle)createData.Annotator.Templates.Rectangle.Clone();
      rectangle.X = r.Left;
      rectangle.Width = r.Width;
      rectangle.Y = r.Top;
      rectangle.Height = r.Height;
      return rectangle;
    }

    /// <summary>
    /// New bounds are applied directly, with no +1 adjustment.
    /// </summary>
    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTRectangle rectangle = (ImGearARTRectangle)mark;
      rectangle.X = newBounds.Left;
      rectangle.Y = newBounds.Top;
      rectangle.Width = newBounds.Width;
      rectangle.Height = newBounds.Height;
    }
  }
}
