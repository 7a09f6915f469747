/*
 * Creates and resizes encryption marks: a drag between two points is turned into a rectangle and
 * applied to a clone of the annotator's encryption template.
 */
using System;
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.ART.Forms;
using System.Windows.Forms;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class EncryptionController : ImGearARTFormsRectangleController
  {
    #region ImGearARTFormsMarkController Members

    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] pointsArray = ImGearARTFormsMarkController.ToArray(points);
      // The rectangle spans both corner pixels whatever the drag direction: points (5,5) and (0,9)
      // give left 0, top 5, width 6, height 5. Fewer than two points would fail the indexing.
      ImGearRectangle r = new ImGearRectangle(Math.Min(pointsArray[0].X, pointsArray[1].X), Math.Min(pointsArray[0].Y, pointsArray[1].Y),
                                                        Math.Abs(pointsArray[1].X - pointsArray[0].X) + 1, Math.Abs(pointsArray[1].Y - pointsArray[0].Y) + 1);
      ImGearARTEncryption encryption = (ImGearARTEncryption)createData.Annotator.Templates.Encryption.Clone();
      encryption.X = r.Left;
      encryption.Width = r.Width;
      encryption.Y = r.Top;
      encryption.Height = r.Height;
      return encryption;
    }

    /// <summary>
    /// Bounds are copied unchanged; the cast assumes the mark is an encryption mark.
    /// </summary>
    public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
    {
      ImGearARTEncryption encryption = (ImGearARTEncryption)mark;
      encryption.X = newBounds.Left;
      encryption.Y = newBounds.Top;
      encryption.Width = newBounds.Width;
      encryption.Height = newBounds.Height;
    }
    #endregion
  }
}
