using System;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.Display;
using ImageGear.Core;
using System.Collections.Generic;
using ImageGear.Windows.Forms;

namespace ImageGear.ART.Forms
{
	/// <summary>This abstract class represents the annotation mark for its associate mouse action. 
	/// It contains instructions on what corresponds to every mouse action, such as canceling the 
	/// annotation, in addition to redirecting the new information to the annotator, 
	/// drawing the various marks available, converting points to the standard display, 
	/// updating mouse cursors, and so on. </summary>
	/// <remarks>
	/// <para>This API form of the ImageGear Annotation Toolkit allows for a high level of customization. 
	/// As was hinted above, each annotation mode has an associated mouse action. For example, 
	/// stamping an annotation requires simple mouse clicks of the left mouse button, whereas 
	/// selecting an annotation requires those actions, but includes dragging the mouse until 
	/// a selection rectangle is formed: a more complex mouse action. </para>
	/// <para>In order to associate annotation modes with the associated mouse action, the 
	/// following steps must be undertaken. First, the developer must override the virtual 
	/// methods in order to create a new class in a .NET object. By doing so, a new, appropriate set 
	/// of instructions is developed to address every possible mouse action. Then, the 
	/// overridden class must specifically instantiate all the methods in order to 
	/// control what occurs when every mouse action is undertaken. When developing this class, 
	/// it is important to remember that each time this class is used, its properties must be defined. 
	/// In order to do that, the methods of this class can utilize the members of the 
	/// ImGearARTFormsMarkControllerData as an input in order to correctly assign all the various 
	/// member values. </para> </remarks>
	/// <example> The following code example outlines how to code the ImGearARTFormsSelectController class. 
	/// The code creates the new member selectController, then assigns it the fields. The result is that
	/// now when references to selectController are made, it will refer back to all the code included,
	/// specifically in this case, how to manage the cursor, draw the bounding rectangle, and specify
	/// which mouse actions correspond to this function.
	/// <code>
	/// class SelectController : ImGearARTFormsMarkController
	///	{
	///		public override void ManageCursor(
	///				ImGearARTMark mark,
	///				ImGearPoint mousePoint, 
	///				ImGearARTFormsMarkControllerData markControllerData)
	///		{
	///			UpdateCursorRectangle(
	///				mark.Bounds,
	///				mousePoint,
	///				markControllerData);
	///		}
	///
	///		public override void UpdateBounds(
	///				ImGearARTMark mark,
	///				IImGearRectangle newBounds)
	///		{
	///			mark.Bounds = newBounds;
	///		}
	///
	///		public override void Resize(
	///				ImGearARTMark mark,
	///				ImGearPoint point,
	///				ImGearARTFormsMarkControllerData markControllerData)
	///		{
	///			ImGearRectangle rc = mark.Bounds;
	///			ResizeRect(ref rc, point, markControllerData);
	///			UpdateBounds(mark, rc);
	///		}
	///
	///		public override void DrawPreview(
	///			System.Collections.Generic.IEnumerable&lt;ImGearPoint> points,
	///			ImGearARTFormsPreviewData previewData)
	///		{
	///			DrawFilledRectangle(
	///				previewData.Graphics,
	///				ToArray(points));
	///		}
	///
	///		public override bool CanCreateMark(
	///			System.Collections.Generic.IEnumerable&lt;ImGearPoint> points,
	///			ImGearARTFormsCreateMarkData createData)
	///		{
	///			return true;
	///		}
	///	}
	/// </code>
	/// </example>
	public abstract class ImGearARTFormsMarkController
	{
		/// <summary>
		/// This dictionary stores custom editing tasks for marks. 
		/// The keys are user mark types. 
		/// </summary>
		private static Dictionary<string, ImGearARTFormsMarkController> markEditControllers = new Dictionary<string, ImGearARTFormsMarkController>();

		/// <summary>
		/// Null means the controller contributes no toolbar button; derived controllers override
		/// this to supply one.
		/// </summary>
		public virtual ImGearARTFormsToolbarButtonInfo ToolbarInfo
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Exposed as the live dictionary, so internal callers see registrations made after they
		/// obtained it; reads here are not taken under the registration lock.
		/// </summary>
		internal static IDictionary<string, ImGearARTFormsMarkController> MarkEditControllers
		{
			get
			{
				return markEditControllers;
			}
		}

		/// <summary>
		/// Half-transparent gray (alpha 127 of 255) so the page stays visible under previews drawn
		/// while a mark is being created.
		/// </summary>
		internal static Color MarkColor
		{
			get
			{
				return Color.FromArgb(127, Color.Gray);
			}
		}

		/// <summary>
		/// Call this method to register your custom editing controller. 
		/// </summary>
		/// <param name="userType">The string indicating the type of custom mark being added, in order to create hooks for customizability.</param>
		/// <param name="controller">The mark controller to be registered.</param>
		/// <remarks><para>
		/// Call this method statically, so it refers to the class as a whole, not the member, at startup of your program, to register your custom editing controller. 
		/// </para></remarks>
		public static void RegisterCustomController(
			string userType,
			ImGearARTFormsMarkController controller)
		{
			// The lock makes the duplicate check and the Add one step, so two threads registering
			// the same type cannot both pass the check.
			lock (markEditControllers)
			{
				// A second registration for the same type is rejected with a bad-parameter error
				// instead of replacing the first controller. A null userType passes this check and
				// reaches Add.
				if (GetCustomController(userType) != null)
				{
					ImGearException.ThrowError(ImGearErrorCodes.ERR_BAD_PARAMETER, "Controller for this mark type is already registered.");
				}
				markEditControllers.Add(userType, controller);
			}
		}

		/// <summary>
		/// Retrieves an existing custom controller. 
		/// </summary>
		/// <param name="userType">Name of the user annotation whose controller is required</param>
		/// <returns>The registered controller, or null if there is none</returns>
		/// <remarks>You can use this method to determine whether a certain type of mark has already been added to the Annotation Assistant as a default mark, or whether you are designing a new type of mark.</remarks>
		public static ImGearARTFormsMarkController GetCustomController(string userType)
		{
			// Null is answered with null here because Dictionary.ContainsKey throws on a null key.
			if (userType == null)
				return null;
			if (markEditControllers.ContainsKey(userType))
				return markEditControllers[userType];
			return null;
		}

		/// <summary>
		/// Receives a list of points from the mouse and determines whether enough points 
		/// have been received in order to create the associated annotation.
		/// </summary>
		/// <param name="points">
		/// The list of points obtained from the mouse actions.
		/// </param>
		/// <param name="createData">
		/// Information that assists in determining whether there are sufficient points 
		/// to create the associated annotation.
		/// </param>
		/// <returns>
		/// A Boolean value indicating whether enough points have been received 
		/// to create the annotation.
		/// </returns>
		/// <remarks>
		/// This parameter determines whether enough points have been received in order 
		/// to create the associated annotation. The number of points for a text annotation
		/// would be different from, say, an ellipse annotation.
		/// </remarks>
		public virtual bool CanCreateMark(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsCreateMarkData createData)
		{
			// The base never allows creation; each concrete controller states how many points its
			// mark needs.
			return false;
		}

		/// <summary>
		/// This method is called during resizing of an annotation bounding rectangle. 
		/// </summary>
		/// <param name="mark">The annotation being resized.</param>
		/// <param name="point">The new resizing coordinates, relative to the converted Page View.</param>
		/// <param name="markControllerData">Mark controller data.</param>
		/// <remarks>
		/// <para>
		/// This method is called during resizing of an annotation bounding rectangle. 
		/// </para>
		/// This method is not called directly. This method is called by the 
		/// ImGearARTFormsMarkControllerData class during resizing of annotations.
		/// </remarks>
		public virtual void Resize(
			ImGearARTMark mark,
			ImGearPoint point,
			ImGearARTFormsMarkControllerData markControllerData)
		{}

		/// <summary>
		/// Retrieves the coordinates for drawing a rectangular representation of the annotation
		/// while creating an annotation.
		/// </summary>
		/// <param name="points">Points defining the rectangular area.</param>
		/// <param name="previewData">Preview data.</param>
		/// <remarks>
		/// <para>
		/// This method is called by ImGearARTFormsMarkControllerData.DrawPreview,
		/// in order to draw a representation of the rectangular area of the annotation.  
		/// </para>
		/// Use ImageGear coordinates. 
		/// </remarks>
		public virtual void DrawPreview(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsPreviewData previewData)
		{}

		/// <summary>
		/// Determines which cursor to use.
		/// </summary>
		/// <param name="mark">The mark associated with the cursor.</param>
		/// <param name="mousePoint">Current point coordinate of the mouse location.</param>
		/// <param name="markControllerData">Information controlling cursor actions.</param>
		/// <remarks>
		/// <para>
		/// This method is called by ImGearARTFormsMarkControllerData.ManageCursor.
		/// </para>
		/// Example implementations are provided in the ART sample. 
		/// </remarks>
		public virtual void ManageCursor(
			ImGearARTMark mark,
			ImGearPoint mousePoint, 
			ImGearARTFormsMarkControllerData markControllerData)
		{}

		/// <summary>
		/// Returns the dialog box, which appears when the Annotation Properties button is clicked.
		/// </summary>
		/// <param name="mark">The mark to be edited, which was clicked on by the user.</param>
		/// <param name="view">ImageGear Art PageView being annotated.</param>
		/// <returns>The dialog box form for editing the drawing mode.</returns>
		/// <remarks>The ImageGear Art sample or your custom code returns the dialog box form.</remarks>
		public virtual Form GetPropertiesWindow(ImGearARTMark mark, ImGearPageView view)
		{
			// Media marks get no properties dialog; every other type gets the shared property
			// dialog for the view.
			if (mark.Type != ImGearARTMarkTypes.Media)
				return new ImGearARTPropertyDialog(view, mark);
			else
				return null;
		}

		/// <summary>
		/// Creates the proper annotation when the required amount of points are obtained. 
		/// </summary>
		/// <param name="points">
		/// The group of points that was obtained from mouse actions.
		/// </param>
		/// <param name="createData">
		/// Information that determines the Annotator. 
		/// </param>
		/// <returns>
		/// An ImGearARTMark corresponding to the mark edit controller and the points required. 
		/// This mark is added to the mark list and rendered on the current page view.
		/// </returns>
		public virtual ImGearARTMark CreateMark(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsCreateMarkData createData)
		{
			// The base creates nothing; concrete controllers build and return the mark.
			return null;
		}

		#region Internal methods
		/// <summary>
		/// Each point is copied with the copy constructor, so callers can change the returned array
		/// without touching the caller's points.
		/// </summary>
		internal static ImGearPoint[] ToArray(IEnumerable<ImGearPoint> points)
		{
			// Convert enumerable to list
			List<ImGearPoint> list = new List<ImGearPoint>();
			foreach (ImGearPoint point in points)
			{ // Clone the ImGearPoint with the copy constructor
				list.Add(new ImGearPoint(point)); 
			}
			// Convert the list to an array
			return list.ToArray(); 
		}

		/// <summary>
		/// Combines page orientation with display orientation, then combines the result with the
		/// page view's page orientation. With no page in the view, the second step falls back to E0
		/// (no rotation).
		/// </summary>
		internal static ImGearOrientationModes GetCombinedOrientationMode(
			ImGearARTFormsMarkControllerData markControllerData)
		{
			ImGearOrientation displayOrientation = ImGearOrientation.Combine(
				markControllerData.Annotator.Page.Orientation, markControllerData.Annotator.PageView.Display.Orientation);

			// E0 is the neutral orientation, so combining with it leaves the display orientation
			// unchanged.
			IImGearOrientation pageOrientation = new ImGearOrientation(ImGearOrientationModes.E0);
			if (markControllerData.Annotator.PageView.Page != null)
				pageOrientation = markControllerData.Annotator.PageView.Page.Orientation;

			return ImGearOrientation.Combine(displayOrientation, pageOrientation).Value;
		}
		#endregion

		#region Virtual methods
		internal virtual void PostResize(ImGearARTMark mark)
		{}
		#endregion

		/// <summary>
		/// Updates the cursor.
		/// </summary>
		/// <param name="point">Used to set the cursor shape and resize type.</param>
		/// <param name="mousePoint">Used to set the cursor shape and resize type.</param>
		/// <param name="markControllerData">Receives the cursor shape and resize type.</param>
		protected static bool UpdateCursor(
			ImGearPoint point,
			ImGearPoint mousePoint,
			ImGearARTFormsMarkControllerData markControllerData)
		{
			// Builds a square hit zone of ClickPrecision around the point in image coordinates.
			// For example, point (100,50) with precision 3 gives corners (97,47) and (103,53).
			ImGearPoint[] imageGearPoints = new ImGearPoint[4];
			imageGearPoints[0].X = point.X - markControllerData.ClickPrecision;
			imageGearPoints[0].Y = point.Y - markControllerData.ClickPrecision;
			imageGearPoints[1].X = point.X - markControllerData.ClickPrecision;
			imageGearPoints[1].Y = point.Y + markControllerData.ClickPrecision;
			imageGearPoints[2].X = point.X + markControllerData.ClickPrecision;
			imageGearPoints[2].Y = point.Y - markControllerData.ClickPrecision;
			imageGearPoints[3].X = point.X + markControllerData.ClickPrecision;
			imageGearPoints[3].Y = point.Y + markControllerData.ClickPrecision;

			// The corners are converted into the view's coordinates so the test matches the
			// on-screen mouse position under any rotation or flip.
			using (Graphics graphics = markControllerData.Annotator.PageView.CreateGraphics())
			markControllerData.Annotator.Page.ConvertCoordinates(
				markControllerData.Annotator.PageView, 
				markControllerData.Annotator.PageView.Display, 
				graphics,
				ImGearCoordConvModes.Default, 
				imageGearPoints);

			// After conversion a rotation or flip can reorder the corners, so they are sorted.
			// Index 0 is then taken as the minimum and index 3 as the maximum of the zone.
			Array.Sort(imageGearPoints, new ImageGear.ART.Forms.Processors.Helpers.PointComparer());

			int x = mousePoint.X;
			int y = mousePoint.Y;

			// The bounds are inclusive, so a mouse exactly on the zone edge still counts as a hit.
			if (x >= imageGearPoints[0].X && 
				x <= imageGearPoints[3].X && 
				y >= imageGearPoints[0].Y && 
				y <= imageGearPoints[3].Y)
			{ // point
				markControllerData.ResizeType = ImGearARTFormsResizeType.Point;
				markControllerData.Cursor = Cursors.Hand;
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// This abstract class implements the required functionality by inheriting from ImGearARTFormsMarkController.
	/// </summary>
	/// <remarks>
	/// It contains methods that take the ideas presented in the 
	/// base abstract class that ImGearARTFormsRectangleController is derived from, 
	/// to the next level. This is where the various annotations will be actually 
	/// programmatically and explicitly defined. And thus, in order to carry out this 
	/// task, the ImGearARTFormsRectangleController class utilizes 
	/// drawing methods in accordance with the GDI+ .NET Framework class, techniques for 
	/// drawing the associate annotation mark. In regards to the cursor within this class, 
	/// this class provides instructions to manage the cursor: It provides an 
	/// ImGearARTFormsMarkControllerData class reference that allows for appropriate 
	/// resizing, as well as procedures to handle many orientations and their 
	/// associated resize types. The ImGearARTFormsRectangleController is the 
	/// basis for programming annotations. In conclusion, this class is the basic foundation for 
	/// all the rectangular annotations (such as Filled Rectangle, Hollow Rectangle, 
	/// Hollow Ellipse, Filled Ellipse, etc.). Refer to the examples to see how 
	/// this class can be implemented to produce a variety of annotations.
	/// </remarks>
	public abstract class ImGearARTFormsRectangleController : ImGearARTFormsMarkController
	{
		/// <summary>
		/// Determines the cursor to display when the user enters the annotation area. 
		/// </summary>
		/// <param name="mark">The annotation mark for which to display the cursor.</param>
		/// <param name="mousePoint">
		/// The current coordinates of the mouse location when the cursor was invoked.
		/// </param>
		/// <param name="markControllerData">
		/// Keeps track of all data members necessary to default behavior 
		/// while using rectangular annotations.
		/// </param>
		/// <remarks>
		/// Manages the cursor when it enters a rectangular-shaped annotation area.
		/// </remarks>
		public override void ManageCursor(
			ImGearARTMark mark,
			ImGearPoint mousePoint, 
			ImGearARTFormsMarkControllerData markControllerData)
		{ // Customize cursor settings
			// Bounds are passed in image coordinates; UpdateCursorRectangle converts them to the
			// display itself.
			UpdateCursorRectangle(mark.Bounds, mousePoint, markControllerData);
		}

		/// <summary>
		/// Updates the bounds of the mark.
		/// </summary>
		/// <param name="mark">The annotation whose bounds are updated.</param>
		/// <param name="newBounds">The new bounds of the annotation.</param>
		public virtual void UpdateBounds(
			ImGearARTMark mark,
			IImGearRectangle newBounds)
		{ }

		/// <summary>
		/// Resizes the area of the mark edit controller object.
		/// </summary>
		/// <param name="mark">The annotation that will be resized.</param>
		/// <param name="point">
		/// The proper coordinates of the area after the annotation will be resized.
		/// </param>
		/// <param name="markControllerData">
		/// Containing all the native members required for the user to customize his
		/// annotation.
		/// </param>
		/// <remarks>
		/// Used to resize the mark edit controller in the required way.
		/// </remarks>
		public override void Resize(
			ImGearARTMark mark,
			ImGearPoint point,
			ImGearARTFormsMarkControllerData markControllerData)
		{ // Taking a rectangle for editing
			// ResizeRect edits this local copy; the mark changes only through UpdateBounds.
			ImGearRectangle rect = mark.Bounds;
			// Resizing the ImageGear Rectangle which was taken for editing 
			ResizeRect(ref rect, point, markControllerData);
			// Update the bounds 
			UpdateBounds(mark, rect);
		}

		/// <summary>
		/// Draws an image representing the annotation while creating the annotation.
		/// </summary>
		/// <param name="points">
		/// The coordinates that determine the area of the mark edit controller.
		/// </param>
		/// <param name="previewData">
		/// Containing all the native members required for the user to customize his
		/// annotation.
		/// </param>
		/// <remarks>
		/// Used to create a preview during the creation of the Mark Controller object.
		/// </remarks>
		public override void DrawPreview(
			System.Collections.Generic.IEnumerable<ImGearPoint> points,
			ImGearARTFormsPreviewData previewData)
		{ // Draws a preview rectangle which depicts the annotation mark 
			// The first two points are taken as opposite corners of the drag rectangle.
			DrawFilledRectangle(
				previewData.Graphics,
				ToArray(points)); 
		}

		/// <summary>
		/// Verifies all required points are obtained to create the rectangular-shaped annotation.
		/// </summary>
		/// <param name="points">The coordinates which are obtained from the mouse.</param>
		/// <param name="createData">
		/// This contains the annotator object, required to obtain the page made for 
		/// the annotation, along with the rest of the members to help the user customize
		/// his/her drawing mode.
		/// </param>
		/// <returns>True if at least two points are obtained.</returns>
		/// <remarks>
		/// This method is used to verify whether enough points are added to the 
		/// points list, in order to — and thus is considered valid to — advance onward.
		/// </remarks>
		public override bool CanCreateMark(
			IEnumerable<ImGearPoint> points,
			ImGearARTFormsCreateMarkData createData)
		{ // Verify we have the minimum amount of points to create the rectangle 
			// Take the point coordinates which are obtained 
			ImGearPoint[] imageGearPoints = ToArray(points);
			// Check the points count
			return (imageGearPoints.GetLength(0) >= 2); 
		}

		#region Internal virtual group
		/// <summary>
		/// A drag past the opposite edge leaves negative width or height. Swapping the edges
		/// restores positive size. For example, Left=50, Right=30 becomes Left=30, Right=50.
		/// </summary>
		internal override void PostResize(ImGearARTMark mark)
		{
			ImGearRectangle rect = mark.Bounds;
			int swap;
			if (rect.Width < 0)
			{ // Swap right and left 
				swap = rect.Right;
				rect.Right = rect.Left;
				rect.Left = swap;
			}
			if (rect.Height < 0)
			{ // Swap bottom and top 
				swap = rect.Top;
				rect.Top = rect.Bottom;
				rect.Bottom = swap;
			}
			UpdateBounds(mark, rect);
		}
		#endregion

		#region Internal methods
		internal static void DrawHollowRectangle(
			Graphics gr,
			System.Collections.Generic.IEnumerable<ImGearPoint> points)
		{ // Copy points into an array 
			ImGearPoint[] imageGearPoints = ToArray(points);
			// Width and height are both inclusive of the end pixel (+1), so two points at the same
			// spot draw a 1x1 rectangle. At least two points are required.
			using (Pen pen = new Pen(MarkColor))
			gr.DrawRectangle(
				pen,
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
		}

		internal static void DrawFilledRectangle(
			Graphics gr,
			ImGearPoint[] points)
		{ // Copy points into an array 
			// Takes the two corners in either order: Min gives the top-left and Abs+1 gives an
			// inclusive size.
			ImGearPoint[] imageGearPoints = ToArray(points);
			// Update Brush to Default Mark color 
			using (SolidBrush br = new SolidBrush(MarkColor))
			gr.FillRectangle(
				br,
				Math.Min(imageGearPoints[0].X, imageGearPoints[1].X),
				Math.Min(imageGearPoints[0].Y, imageGearPoints[1].Y),
				Math.Abs(imageGearPoints[1].X - imageGearPoints[0].X) + 1,
				Math.Abs(imageGearPoints[1].Y - imageGearPoints[0].Y) + 1);
		}

		/// <summary>
		/// Updates the cursor.
		/// </summary>
		/// <param name="bounds">
		/// The boundaries of the mark edit controller.
		/// </param>
		/// <param name="mousePoint">
		/// Used to set the cursor shape and resize type.
		/// </param>
		/// <param name="markControllerData">
		/// Used to set the cursor shape and resize type.
		/// </param>
		internal static bool UpdateCursorRectangle(
			ImGearRectangle bounds,
			ImGearPoint mousePoint,
			ImGearARTFormsMarkControllerData markControllerData)
		{
			// Take the mouse point coordinates, for control on the new point coordinates
			int currentX = mousePoint.X;
			int currentY = mousePoint.Y;
			// Take an array of Points which represents an boundary for the mark edit controller
			ImGearPoint[] imageGearPoints = new ImGearPoint[16];

			// Builds 16 points: each of the four corners of the bounds, with the corner's x and y
			// each moved by plus and minus ClickPrecision. This gives bands of width
			// 2*ClickPrecision along every edge.
			imageGearPoints[0].X = bounds.Left - markControllerData.ClickPrecision;
			imageGearPoints[0].Y = bounds.Top - markControllerData.ClickPrecision;
			imageGearPoints[1].X = bounds.Left - markControllerData.ClickPrecision;
			imageGearPoints[1].Y = bounds.Top + markControllerData.ClickPrecision;
			imageGearPoints[2].X = bounds.Left - markControllerData.ClickPrecision;
			imageGearPoints[2].Y = bounds.Bottom - markControllerData.ClickPrecision;
			imageGearPoints[3].X = bounds.Left - markControllerData.ClickPrecision;
			imageGearPoints[3].Y = bounds.Bottom + markControllerData.ClickPrecision;
			imageGearPoints[4].X = bounds.Left + markControllerData.ClickPrecision;
			imageGearPoints[4].Y = bounds.Top - markControllerData.ClickPrecision;
			imageGearPoints[5].X = bounds.Left + markControllerData.ClickPrecision;
			imageGearPoints[5].Y = bounds.Top + markControllerData.ClickPrecision;
			imageGearPoints[6].X = bounds.Left + markControllerData.ClickPrecision;
			imageGearPoints[6].Y = bounds.Bottom - markControllerData.ClickPrecision;
			imageGearPoints[7].X = bounds.Left + markControllerData.ClickPrecision;
			imageGearPoints[7].Y = bounds.Bottom + markControllerData.ClickPrecision;
			imageGearPoints[8].X = bounds.Right - markControllerData.ClickPrecision;
			imageGearPoints[8].Y = bounds.Top - markControllerData.ClickPrecision;
			imageGearPoints[9].X = bounds.Right - markControllerData.ClickPrecision;
			imageGearPoints[9].Y = bounds.Top + markControllerData.ClickPrecision;
			imageGearPoints[10].X = bounds.Right - markControllerData.ClickPrecision;
			imageGearPoints[10].Y = bounds.Bottom - markControllerData.ClickPrecision;
			imageGearPoints[11].X = bounds.Right - markControllerData.ClickPrecision;
			imageGearPoints[11].Y = bounds.Bottom + markControllerData.ClickPrecision;
			imageGearPoints[12].X = bounds.Right + markControllerData.ClickPrecision;
			imageGearPoints[12].Y = bounds.Top - markControllerData.ClickPrecision;
			imageGearPoints[13].X = bounds.Right + markControllerData.ClickPrecision;
			imageGearPoints[13].Y = bounds.Top + markControllerData.ClickPrecision;
			imageGearPoints[14].X = bounds.Right + markControllerData.ClickPrecision;
			imageGearPoints[14].Y = bounds.Bottom - markControllerData.ClickPrecision;
			imageGearPoints[15].X = bounds.Right + markControllerData.ClickPrecision;
			imageGearPoints[15].Y = bounds.Bottom + markControllerData.ClickPrecision;
			// Convert these points to current Display and Page Orientation
			using (Graphics graphics = markControllerData.Annotator.PageView.CreateGraphics())
			markControllerData.Annotator.Page.ConvertCoordinates(
				markControllerData.Annotator.PageView, 
				markControllerData.Annotator.PageView.Display, 
				graphics,
				ImGearCoordConvModes.Default, 
				imageGearPoints);
			// Sort converted points from smallest to largest
			// After conversion the order depends on the rotation or flip. Sorting puts the points
			// into a fixed order, so the fixed indices below pick the same screen-side bands in
			// any orientation.
			Array.Sort(imageGearPoints, new ImageGear.ART.Forms.Processors.Helpers.PointComparer());
			// Define the resizing type on the base of position of the current point
			// Walk through the points(mark edit controller's points) in the array of points
			if ((currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[7].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[7].Y) &&
				(currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[13].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[13].Y))
			{ 
				// The screen corner is mapped back to the image-side handle that lies under it in
				// the current combined orientation, because ResizeRect works in image coordinates.
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;
				}
				// The cursor follows the screen diagonal, while ResizeType follows the image. Both
				// are set together.
				markControllerData.Cursor = Cursors.SizeNWSE;
				return true;
			}
			else if ((currentX >= imageGearPoints[8].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[8].Y) && (currentY <= imageGearPoints[15].Y) &&
				(currentX >= imageGearPoints[2].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[2].Y) && (currentY <= imageGearPoints[15].Y))
			{ 
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;
				}
				markControllerData.Cursor = Cursors.SizeNWSE;
				return true;
			}
			else if ((currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[7].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[7].Y) &&
				(currentX >= imageGearPoints[2].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[2].Y) && (currentY <= imageGearPoints[15].Y))
			{ 
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;
				}
				markControllerData.Cursor = Cursors.SizeNESW;
				return true;
			}
			else if ((currentX >= imageGearPoints[8].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[8].Y) && (currentY <= imageGearPoints[15].Y) &&
				(currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[13].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[13].Y))
			{ 
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthWest;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthEast;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.NorthWest;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.SouthEast;
						break;
				}
				markControllerData.Cursor = Cursors.SizeNESW;
				return true;
			}
			else if ((currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[7].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[7].Y))
			{ 
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;
				}
				markControllerData.Cursor = Cursors.SizeWE;
				return true;
			}
			else if ((currentX >= imageGearPoints[8].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[8].Y) && (currentY <= imageGearPoints[15].Y))
			{ 
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;
				}
				markControllerData.Cursor = Cursors.SizeWE;
				return true;
			}
			else if ((currentX >= imageGearPoints[0].X) && (currentX <= imageGearPoints[13].X) &&
				(currentY >= imageGearPoints[0].Y) && (currentY <= imageGearPoints[13].Y))
			{
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;
				}
				markControllerData.Cursor = Cursors.SizeNS;
				return true;
			}
			else if ((currentX >= imageGearPoints[2].X) && (currentX <= imageGearPoints[15].X) &&
				(currentY >= imageGearPoints[2].Y) && (currentY <= imageGearPoints[15].Y))
			{
				switch(GetCombinedOrientationMode(markControllerData))
				{
					case ImGearOrientationModes.E0:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E270H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E180:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;

					case ImGearOrientationModes.E90:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E270:
						markControllerData.ResizeType = ImGearARTFormsResizeType.East;
						break;

					case ImGearOrientationModes.E90H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.West;
						break;

					case ImGearOrientationModes.E0H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.South;
						break;

					case ImGearOrientationModes.E180H:
						markControllerData.ResizeType = ImGearARTFormsResizeType.North;
						break;
				}
				markControllerData.Cursor = Cursors.SizeNS;
				return true;
			}
			// Outside all bands, ResizeType and Cursor are left unchanged, and the caller decides
			// the default.
			return false;
		}

		/// <summary>
		/// Only the E90 and E270H cases differ; they are swapped with each other. Every other mode
		/// maps to itself.
		/// </summary>
		internal static ImGearOrientationModes GetHorizontalOrientation(
			ImGearOrientationModes orientation)
		{
			ImGearOrientationModes retValue = ImGearOrientationModes.E0;

			switch (orientation)
			{
				case ImGearOrientationModes.E0:
					retValue = ImGearOrientationModes.E0;
					break;

				case ImGearOrientationModes.E180:
					retValue = ImGearOrientationModes.E180;
					break;

				case ImGearOrientationModes.E270:
					retValue = ImGearOrientationModes.E270;
					break;

				case ImGearOrientationModes.E90:
					retValue = ImGearOrientationModes.E270H;
					break;

				case ImGearOrientationModes.E0H:
					retValue = ImGearOrientationModes.E0H;
					break;

				case ImGearOrientationModes.E180H:
					retValue = ImGearOrientationModes.E180H;
					break;

				case ImGearOrientationModes.E90H:
					retValue = ImGearOrientationModes.E90H;
					break;
				
				case ImGearOrientationModes.E270H:
					retValue = ImGearOrientationModes.E90;
					break;
			}
			return retValue;
		}

		/// <summary>
		/// Width and height are inclusive: Right = Left + Width - 1. An East drag to x gives width
		/// = x - left + 1, so the right edge lands exactly on the mouse.
		/// </summary>
		private static void ResizeRect(
			ref ImGearRectangle rect,
			ImGearPoint point,
			ImGearARTFormsMarkControllerData markControllerData)
		{ int left = rect.Left;
			int top = rect.Top;
			int width = rect.Width;
			int height = rect.Height;

			switch (markControllerData.ResizeType)
			{
				case ImGearARTFormsResizeType.West:
					// The left edge moves to the mouse while the right edge stays fixed. Dragging
					// past the right edge makes the width negative, and PostResize later
					// normalizes it.
					width -= (point.X - left);
					left = point.X;
					break;

				case ImGearARTFormsResizeType.East:
					width += (point.X - left - width + 1);
					break;
	
				case ImGearARTFormsResizeType.North:
					height -= (point.Y - top);
					top = point.Y;
					break;

				case ImGearARTFormsResizeType.South:
					height += (point.Y - top - height + 1);
					break;

				case ImGearARTFormsResizeType.NorthWest:
					height -= (point.Y - top);
					top = point.Y;
					width -= (point.X - left);
					left = point.X;
					break;
	
				case ImGearARTFormsResizeType.NorthEast:
					height -= (point.Y - top);
					top = point.Y;
					width += (point.X - left - width + 1);
					break;

				case ImGearARTFormsResizeType.SouthWest:
					height += (point.Y - top - height + 1);
					width -= (point.X - left);
					left = point.X;
					break;

				case ImGearARTFormsResizeType.SouthEast:
					height += (point.Y - top - height + 1);
					width += (point.X - left - width + 1);
					break;
			}
			// Right and Bottom are written last, from the updated left, top, width and height, so
			// all four edges stay consistent.
			rect.Left = left;
			rect.Top = top;
			rect.Right = left + width - 1;
			rect.Bottom = top + height - 1;
		}
		#endregion
	}
}
