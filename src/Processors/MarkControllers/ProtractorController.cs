/*
 * Handles protractor marks made from three clicked points: the first is stored as StartPoint, the
 * second as HeadPoint and the third as EndPoint. Preview begins once two points exist, creation
 * waits for three, and resizing moves whichever of the three points is dragged.
 */
using System.Collections.Generic;
using ImageGear.Core;
using ImageGear.ART.Forms;
using ImageGear.ART;
namespace ImageGear.ART.Forms.Processors.MarkControllers
{
  internal class ProtractorController : ImGearARTFormsPolyController
  {
    public override void Resize(ImGearARTMark mark, ImGearPoint point, ImGearARTFormsMarkControllerData markControllerData)
    {
      ImGearARTProtractor protractorMark = (ImGearARTProtractor)mark;
      // PointId follows the creation order, so 1 is the head, not the end; other ids are ignored.
      if (markControllerData.PointId == 1)
        protractorMark.HeadPoint = point;
      else if (markControllerData.PointId == 0)
        protractorMark.StartPoint = point;
      else if (markControllerData.PointId == 2)
        protractorMark.EndPoint = point;
    }

    public override void DrawPreview(IEnumerable<ImGearPoint> points, ImGearARTFormsPreviewData previewData)
    {
      ImGearPoint[] polyPoints = ImGearARTFormsMarkController.ToArray(points);
      if (polyPoints.Length >= 2)
        DrawPolyline(previewData.Graphics, previewData.Annotator, polyPoints);
    }

    public override bool CanCreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] polyPoints = ImGearARTFormsMarkController.ToArray(points);
      // Guarantees that CreateMark below can index three points; any further points are ignored.
      return (polyPoints.Length >= 3);
    }

    public override ImGearARTMark CreateMark(IEnumerable<ImGearPoint> points, ImGearARTFormsCreateMarkData createData)
    {
      ImGearPoint[] polyPoints = ImGearARTFormsMarkController.ToArray(points);
      ImGearARTProtractor protractorMark = (ImGearARTProtractor)createData.Annotator.Templates.Protractor.Clone();
      protractorMark.StartPoint = polyPoints[0];
      protractorMark.HeadPoint = polyPoints[1];
      protractorMark.EndPoint = polyPoints[2];
      return protractorMark;
    }
  }
}
