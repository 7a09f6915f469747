/*
 * Handles mouse input in view-only mode: clicks, scrolling and completion do nothing, and the
 * cursor is always the arrow. Moving the mouse still records the pointer position in the base
 * class's inputPoints array.
 */
namespace ImageGear.ART.Forms.Processors
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using ImageGear.Core;
	using ImageGear.Windows.Forms;

	internal sealed class ImGearARTViewProcessor : ImGearARTProcessor
	{
		public ImGearARTViewProcessor(ImGearPageView pageView, ImGearARTPage page)
			: base(pageView, page)
		{
		}

		public override void SetCursor(int x, int y)
		{
			pageView.Cursor = Cursors.Arrow;
		}

		public override void MouseDown(object sender, MouseEventArgs e)
		{
		}

		public override void MouseUp(object sender, MouseEventArgs e)
		{
		}

		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.None)
			{
				SetCursor(e.X, e.Y);
			}

			// Stores the pointer in the last slot of inputPoints on every move, whether or not a
			// button is held.
			inputPoints[inputPoints.Length - 1] = new Point(e.X, e.Y);
		}

		public override void Complete()
		{
		}

		internal override void OnScroll(object sender, EventArgs e)
		{
		}
	}
}
