/*
 * Turns two corner points into a rich text mark and draws the preview shown while the user drags.
 * DrawPreview and the private DrawRichText paint a gray box with a black outline. CreateMark
 * builds the mark from the annotator's rich text template. Both paths size their box the same way,
 * so the preview matches the created mark.
 */
using System;
using System.Drawing;

namespace ImageGear.ART.Forms.Processors.MarkControllers
{
    class RichTextController: TextBaseController
    {
        public override void DrawPreview(System.Collections.Generic.IEnumerable<ImageGear.Core.ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            DrawRichText(previewData.Graphics, ImGearARTFormsMarkController.ToArray(points));
        }

        public override ImGearARTMark CreateMark(System.Collections.Generic.IEnumerable<ImageGear.Core.ImGearPoint> points,
                     ImGearARTFormsCreateMarkData createData)
        {
            ImageGear.Core.ImGearPoint[] imageGearPoints = ImGearARTFormsMarkController.ToArray(points);
            // Needs at least two points, and any after the second are ignored. The corners are
            // normalized so either drag direction works, and one is added so both corner pixels
            // fall inside. For example, (10,20) and (4,25) give left 4, top 20, width 7, height 6.
            ImageGear.Core.ImGearRectangle rectangle = new ImageGear.Core.ImGearRectangle(System.Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
                                                                            System.Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
                                                                            System.Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
                                                                            System.Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);




            ImGearARTRichText richText = (ImGearARTRichText)createData.Annotator.Templates.RichText.Clone();
            richText.X = rectangle.Left;
            richText.Width = rectangle.Width;
            richText.Y = rectangle.Top;
            richText.Height = rectangle.Height;
            // Orientation follows the annotator's current page orientation, mapped through the
            // rectangle controller's horizontal helper.
            richText.Orientation = ImGearARTFormsRectangleController.GetHorizontalOrientation(createData.Annotator.Page.Orientation.Value);
            return richText;
        }

        private static void DrawRichText(System.Drawing.Graphics gr, ImageGear.Core.ImGearPoint[] imageGearPoints)
        {
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
            // Uses the same rectangle as CreateMark, so the preview outlines exactly the area the
            // mark will cover.
            gr.FillRectangle(solidBrush,
                           System.Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
                           System.Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
                               System.Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
                               System.Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);



            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);

            // The outline is drawn after the fill so the fill does not cover it.
            gr.DrawRectangle(pen,
                           System.Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
                           System.Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
                               System.Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
                               System.Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);


            // The brush and pen are released only after both drawing calls have used them.
            solidBrush.Dispose();
            pen.Dispose();
        }

    }

}
