/*
 * Creates and resizes button marks from a dragged rectangle, starting from a clone of the
 * annotator's button template.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class ButtonController : ImGearARTFormsRectangleController
  {
    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // Uses only the first two points, in either order, and counts both edges: (10,20) and (4,25)
      // give left 4, top 20, width 7, height 6.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                                  Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      ImGearARTButton buttonMark = (ImGearARTButton)createData.Annotator.Templates.Button.Clone();
      buttonMark.X = r.Left;
      buttonMark.Width = r.Width;
      buttonMark.Y = r.Top;
      buttonMark.Height = r.Height;
      return buttonMark;
    }

    /// <summary>
    /// Copies the new bounds as given, without the +1 used when creating.
    /// </summary>
    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTButton button = (ImGearARTButton)mark;
      button.X = newBounds.Left;
      button.Y = newBounds.Top;
      button.Width = newBounds.Width;
      button.Height = newBounds.Height;
    }
  }
}
