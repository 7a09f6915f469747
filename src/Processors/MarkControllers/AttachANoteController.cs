/*
 * Builds a note mark from two drag points: their inclusive bounding box becomes the position and
 * size of a clone of the annotator's Note template.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    internal class AttachANoteController : TextBaseController
    {
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            // Only the first two points are read, so at least two are required. Example: (10,20)
            // and (4,25) give Left 4, Top 20, Width |4-10|+1 = 7 and Height 6; equal points still
            // give a 1 by 1 box.
            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                                                    Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            ImGearARTNote note = (ImGearARTNote)createData.Annotator.Templates.Note.Clone();
            note.X = rectangle.Left;
            note.Width = rectangle.Width;
            note.Y = rectangle.Top;
            note.Height = rectangle.Height;
            return note;
        }
    }
}
