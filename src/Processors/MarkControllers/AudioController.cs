/*
 * Creates and resizes audio marks. CreateMark clones the annotator's Audio template and places it
 * on the inclusive box spanned by the first two points, and UpdateBounds later copies a new
 * rectangle straight onto an existing audio mark.
 */
using System;
using System.Collections.Generic;

using ImageGear.ART;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.Core;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
	/// <summary>
	/// Controller for audio marks.
	/// </summary>
	internal class AudioController : ImGearARTFormsRectangleController
	{
        public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] pointArray = ToArray(points);

            // The +1 counts both end pixels, so a drag from (0,0) to (9,4) yields a 10 by 5 mark.
            ImGearRectangle rectangle = new ImGearRectangle(Math.Min(pointArray[0].X, pointArray[1].X), Math.Min(pointArray[0].Y, pointArray[1].Y),
                Math.Abs(pointArray[1].X - pointArray[0].X) + 1, Math.Abs(pointArray[1].Y - pointArray[0].Y) + 1);

            ImGearARTAudio audio = (ImGearARTAudio)createData.Annotator.Templates.Audio.Clone();
            audio.X = rectangle.Left;
            audio.Width = rectangle.Width;
            audio.Y = rectangle.Top;
            audio.Height = rectangle.Height;
            return audio;
        }

        public override void UpdateBounds(ImGearARTMark mark, IImGearRectangle newBounds)
        {
            // The mark must be an ImGearARTAudio or the cast throws InvalidCastException; the
            // bounds are copied as given, with no reordering of corners.
            ImGearARTAudio audio = (ImGearARTAudio)mark;
            audio.X = newBounds.Left;
            audio.Y = newBounds.Top;
            audio.Width = newBounds.Width;
            audio.Height = newBounds.Height;
        }
	}
}
