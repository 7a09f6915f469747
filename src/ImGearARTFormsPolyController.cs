/*
 * Shared behaviour for marks drawn as a chain of points. The cursor logic records which vertex the
 * mouse is over, the preview draws the chain, and creation ends on a double click once at least
 * two points exist. Whether the chain is closed is decided in one place, MustClosePolyMark, which
 * both the preview drawing and subclasses such as the polyline controller use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ImageGear.ART.Forms.Processors;
using ImageGear.Core;
using ImageGear.Display;

namespace ImageGear.ART.Forms
{
    public abstract class ImGearARTFormsPolyController : ImGearARTFormsMarkController
    {
        public override void ManageCursor(ImGearARTMark mark, ImGearPoint mousePoint, ImGearARTFormsMarkControllerData markControllerData)
        {
            // Stops at the first selection point whose cursor check succeeds and stores its index
            // in PointId, which a subclass's Resize uses to pick the vertex to move; if no point
            // matches, PointId keeps its previous value.
            int i = 0;
            foreach (ImGearPoint point in ((ImGearARTSelection)mark).SelectionPoints)
            {
                if (UpdateCursor(point, mousePoint, markControllerData))
                {
                    markControllerData.PointId = i;
                    break;
                }
                ++i;
            }
        }

        public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
        {
            DrawPolyline(previewData.Graphics, previewData.Annotator, ToArray(points));
        }

        public override bool CanCreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
        {
            ImGearPoint[] devicePoints = ToArray(points);
            // Creation needs at least two points and a multi-click, so a single click with three
            // points returns false, while a double click with two points returns true.
            if (devicePoints.Length >= 2)
            {
                return createData.MouseArgs.EventData.Clicks > 1;
            }
            return false;
        }

        internal static bool MustClosePolyMark(ImGearARTForms artForms, IEnumerable<ImGearPoint> points)
        {
            // A closed current template forces closing regardless of the auto-close setting.
            if (artForms.PolyMarkCurrentTemplateClosed)
            {
                return true;
            }
            else
            {
                if (artForms.IsPolylineAutoCloseEnabled)
                {
                    ImGearPoint[] devicePoints = ToArray(points);
                    // Closes when the last point lies within the radius threshold of the first:
                    // first (0,0) and last (30,40) give a distance of 50, which closes with a
                    // threshold of 50 and stays open with 49.
                    double dx = devicePoints[devicePoints.Length - 1].X - devicePoints[0].X;
                    double dy = devicePoints[devicePoints.Length - 1].Y - devicePoints[0].Y;
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    if (distance <= artForms.PolyMarkPointRadiusThreshold)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        internal static ImGearPoint[] GetDevicePoints(ImGearARTForms artForms, ImGearPoint[] imagePoints)
        {
            //copy points
            //since page coordinates are changed
            ImGearPoint[] devicePoints = new ImGearPoint[imagePoints.Length];
            // The copy is what gets converted and returned, so the caller's imagePoints array
            // keeps its image coordinates.
            for (int i = 0; i < imagePoints.Length; ++i)
            {
                devicePoints[i].X = imagePoints[i].X;
                devicePoints[i].Y = imagePoints[i].Y;
            }
            artForms.Page.ConvertCoordinates(
                artForms.PageView,
                artForms.PageView.Display,
                null,
                ImGearCoordConvModes.ImageToDevice,
                devicePoints
                );
            return devicePoints;
        }

        internal static void DrawPolyline(Graphics gr, ImGearARTForms artForms, ImGearPoint[] points)
        {
            Pen pen = new Pen(ImGearARTFormsMarkController.MarkColor);
            Point[] gdiPoints = new Point[points.Length];
            int i = 0;
            foreach (ImGearPoint point in points)
            {
                gdiPoints[i++] = new Point(point.X, point.Y);
            }
            // DrawLines leaves the chain open; the closing segment from the last point back to the
            // first is added only under the same rule used at creation, so the preview matches the
            // created mark.
            gr.DrawLines(pen, gdiPoints);
            if (ImGearARTFormsPolyController.MustClosePolyMark(artForms, points))
            {
                gr.DrawLine(pen, gdiPoints[points.Length - 1], gdiPoints[0]);
            }
            pen.Dispose();
        }
    }
} // END OF ImGearARTFormsPolyController.cs
