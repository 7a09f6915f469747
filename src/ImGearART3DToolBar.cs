/*
 * Tool window that edits the active 3D view of a vector page held inside an ART image mark. The
 * constructor checks the mark, page and vector data, fills the view list and mirrors the active
 * view's culling into a checkbox; the Rotate, Move, Zoom and Lights toggle buttons act as a
 * mutually exclusive mode choice. The host must forward mouse events in order: OnMouseDown starts
 * a drag, each OnMouseMove applies the current mode to the active view, and OnMouseUp ends it.
 * Changes are made directly on the view objects, and the page view is then asked to update.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ImageGear.Core;
using ImageGear.Windows.Forms;
using ImageGear.Vector;
using ImageGear.ART;

namespace ImageGear.ART.Forms
{
	public class ImGearART3DToolBar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ImGearPageView		page_view;
		private ImGearVectPage		page;
		private Size				visible_size;
		private ImGearVectorData	vector_data;
		private System.Windows.Forms.CheckBox buttonRotate;
		private System.Windows.Forms.CheckBox buttonMove;
		private System.Windows.Forms.CheckBox buttonZoom;
        private System.Windows.Forms.CheckBox buttonLights;
		private System.Windows.Forms.CheckBox buttonBackground;
		private System.Windows.Forms.CheckBox chkDoubleSidedRendering;
		private System.Windows.Forms.ToolTip ttToolTip;
		private System.Windows.Forms.ComboBox comboViews;
		private int mouse_x = 0;		// mouse position - in window coordinate system
		private int mouse_y = 0;
		/// <summary>
		/// Non-null only between OnMouseDown and OnMouseUp, so it doubles as the drag-in-progress
		/// flag; it is reloaded from the view on each move and serves as the scratch matrix for
		/// zoom.
		/// </summary>
		private float [] saved_view_matrix = null;
		/// <summary>
		/// Last ambient color read from the active view; Lights mode reads it again on every move,
		/// so it only holds the latest value.
		/// </summary>
		private float [] ambient_color = null;

		//---------------------------------------------------------------------------------------------
		public ImGearART3DToolBar(ImGearPageView pageView, ImGearARTMark imageMark)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			page_view = pageView;
			// When the page view sits directly on a form, that form becomes the owner, so this
			// toolbar stays above it and closes with it.
			if (page_view.Parent is System.Windows.Forms.Form)
				Owner		= (System.Windows.Forms.Form)(page_view.Parent);

			// Taken once from the mark's bounds and used in OnMouseMove to scale mouse deltas;
			// nothing here updates it if the mark is resized later.
			visible_size.Width = imageMark.Bounds.Width;
			visible_size.Height = imageMark.Bounds.Height;

			ImGearARTImage image = imageMark as ImGearARTImage;
			if (image == null)
				throw new Exception("This ART Mark is not an Image");

			page = image.Page as ImGearVectPage;
			if (page == null)
				throw new Exception("This ART Image should contain a Vector Page");

         		vector_data = page.VectorData;
			if (vector_data == null)
				throw new Exception("This ART Image should contain a Vector Page with valid Vector Data");

			// Must run before the active view is read below: selecting index 0 fires
			// comboViews_SelectedIndexChanged, which makes view 0 active.
			InitViewsCombo();

			ImGearVectorView view = vector_data.GetView(vector_data.ActiveViewIndex);
			// Checked is set before the handler is attached, so this initial sync does not toggle
			// the culling mode.
			chkDoubleSidedRendering.Checked = (view.CullFace == ImGearVectCullFace.NotCulled);
			chkDoubleSidedRendering.CheckedChanged += new EventHandler(chkDoubleSidedRendering_CheckedChanged);
			ttToolTip.SetToolTip(chkDoubleSidedRendering, "Double-sided rendering");
		}

		/// <summary>
		/// Lists each view by name in order, so combo index equals view index; with no views the
		/// combo stays empty and no selection event fires.
		/// </summary>
		private void InitViewsCombo()
		{
			if (vector_data.ViewCount == 0)
			    return;
			for (int i = 0; i < vector_data.ViewCount; i++)
			{
				ImGearVectorView view = vector_data.GetView(i);
				comboViews.Items.Add(view.GetName());
			}
			comboViews.SelectedIndex = 0;
		}

		//---------------------------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImGearART3DToolBar));
			this.comboViews = new System.Windows.Forms.ComboBox();
			this.buttonRotate = new System.Windows.Forms.CheckBox();
			this.buttonMove = new System.Windows.Forms.CheckBox();
			this.buttonZoom = new System.Windows.Forms.CheckBox();
            this.buttonLights = new System.Windows.Forms.CheckBox();
			this.buttonBackground = new System.Windows.Forms.CheckBox();
			this.chkDoubleSidedRendering = new System.Windows.Forms.CheckBox();
			this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// comboViews
			// 
			this.comboViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboViews.Location = new System.Drawing.Point(134, 7);
			this.comboViews.Name = "comboViews";
			this.comboViews.Size = new System.Drawing.Size(136, 21);
			this.comboViews.TabIndex = 0;
			this.comboViews.SelectedIndexChanged += new System.EventHandler(this.comboViews_SelectedIndexChanged);
			// 
			// buttonRotate
			// 
			this.buttonRotate.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonRotate.AutoSize = true;
			this.buttonRotate.Checked = true;
			this.buttonRotate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.buttonRotate.Image = ((System.Drawing.Image)(resources.GetObject("buttonRotate.Image")));
			this.buttonRotate.Location = new System.Drawing.Point(3, 7);
			this.buttonRotate.Name = "buttonRotate";
			this.buttonRotate.Size = new System.Drawing.Size(22, 21);
			this.buttonRotate.TabIndex = 7;
			this.buttonRotate.UseVisualStyleBackColor = true;
			this.buttonRotate.CheckedChanged += new System.EventHandler(this.buttonRotate_CheckedChanged);
			// 
			// buttonMove
			// 
			this.buttonMove.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonMove.AutoSize = true;
			this.buttonMove.Image = ((System.Drawing.Image)(resources.GetObject("buttonMove.Image")));
			this.buttonMove.Location = new System.Drawing.Point(26, 7);
			this.buttonMove.Name = "buttonMove";
			this.buttonMove.Size = new System.Drawing.Size(22, 21);
			this.buttonMove.TabIndex = 8;
			this.buttonMove.UseVisualStyleBackColor = true;
			this.buttonMove.CheckedChanged += new System.EventHandler(this.buttonMove_CheckedChanged);
			// 
			// buttonZoom
			// 
			this.buttonZoom.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonZoom.AutoSize = true;
			this.buttonZoom.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoom.Image")));
			this.buttonZoom.Location = new System.Drawing.Point(49, 7);
			this.buttonZoom.Name = "buttonZoom";
			this.buttonZoom.Size = new System.Drawing.Size(22, 21);
			this.buttonZoom.TabIndex = 9;
			this.buttonZoom.UseVisualStyleBackColor = true;
			this.buttonZoom.CheckedChanged += new System.EventHandler(this.buttonZoom_CheckedChanged);
			// 
			// buttonLights
			// 
			this.buttonLights.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonLights.AutoSize = true;
			this.buttonLights.Image = ((System.Drawing.Image)(resources.GetObject("buttonLights.Image")));
			this.buttonLights.Location = new System.Drawing.Point(80, 7);
			this.buttonLights.Name = "buttonLights";
			this.buttonLights.Size = new System.Drawing.Size(22, 21);
			this.buttonLights.TabIndex = 10;
			this.buttonLights.UseVisualStyleBackColor = true;
			this.buttonLights.CheckedChanged += new System.EventHandler(this.buttonLights_CheckedChanged);
			// 
			// buttonBackground
			// 
			this.buttonBackground.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonBackground.AutoSize = true;
			this.buttonBackground.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackground.Image")));
			this.buttonBackground.Location = new System.Drawing.Point(102, 7);
			this.buttonBackground.Name = "buttonBackground";
			this.buttonBackground.Size = new System.Drawing.Size(22, 21);
			this.buttonBackground.TabIndex = 11;
			this.buttonBackground.UseVisualStyleBackColor = true;
			this.buttonBackground.CheckedChanged += new System.EventHandler(this.buttonBackground_CheckedChanged);
			//
			// chkDoubleSidedRendering
			//
			this.chkDoubleSidedRendering.AutoSize	= true;
			this.chkDoubleSidedRendering.Location	= new System.Drawing.Point(279, 10);
			this.chkDoubleSidedRendering.Name		= "chkDoubleSidedRendering";
			this.chkDoubleSidedRendering.Size		= new System.Drawing.Size(15, 14);
			this.chkDoubleSidedRendering.TabIndex	= 12;
			this.chkDoubleSidedRendering.UseVisualStyleBackColor = true;
			// 
			// ImGearART3DToolBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(302, 32);
			this.Controls.Add(this.chkDoubleSidedRendering);
			this.Controls.Add(this.buttonBackground);
			this.Controls.Add(this.buttonLights);
			this.Controls.Add(this.buttonZoom);
			this.Controls.Add(this.buttonMove);
			this.Controls.Add(this.buttonRotate);
			this.Controls.Add(this.comboViews);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImGearART3DToolBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "3D Toolbar";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//---------------------------------------------------------------------------------------------
		private void comboViews_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Relies on the combo listing views in the same order as vector_data, as built by
			// InitViewsCombo.
			vector_data.ActiveViewIndex = comboViews.SelectedIndex;
		    page_view.Update();
		}

		/// <summary>
		/// Checking one mode button unchecks the other three; those unchecks re-enter their own
		/// handlers, which do nothing because the button is now clear. Clicking the checked button
		/// clears it, leaving no mode, and mouse moves then change nothing.
		/// </summary>
		private void buttonRotate_CheckedChanged(object sender, System.EventArgs e)
		{
			if (buttonRotate.Checked)
			{
				buttonMove.Checked		= false;
				buttonZoom.Checked		= false;
                buttonLights.Checked	= false;
			}
		}

		//---------------------------------------------------------------------------------------------
		private void buttonMove_CheckedChanged(object sender, System.EventArgs e)
		{
			if (buttonMove.Checked)
			{
				buttonRotate.Checked	= false;
				buttonZoom.Checked		= false;
				buttonLights.Checked	= false;
			}
		}

		//---------------------------------------------------------------------------------------------
		private void buttonZoom_CheckedChanged(object sender, System.EventArgs e)
		{
			if (buttonZoom.Checked)
			{
				buttonRotate.Checked	= false;
				buttonMove.Checked		= false;
				buttonLights.Checked	= false;
			}
		}

		//---------------------------------------------------------------------------------------------
		private void buttonLights_CheckedChanged(object sender, System.EventArgs e)
		{
			if (buttonLights.Checked)
			{
				buttonRotate.Checked	= false;
				buttonMove.Checked		= false;
				buttonZoom.Checked		= false;
			}
		}


		//---------------------------------------------------------------------------------------------
		private void buttonBackground_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts as a one-shot command rather than a mode: it opens a color picker for the
			// active view's background and unchecks itself at the end, which re-enters this
			// handler and returns here.
			if (!buttonBackground.Checked)
                return;

			ImGearVectorView view	= vector_data.GetView(vector_data.ActiveViewIndex);
			ImGearVectorColor clr	= view.GetBkGnd();
			ColorDialog dlg			= new ColorDialog();
			dlg.SolidColorOnly		= true;
			dlg.Color				= Color.FromArgb(clr.m_a, clr.m_r, clr.m_g, clr.m_b);
			if (DialogResult.OK == dlg.ShowDialog())
			{
				clr.m_r = dlg.Color.R;
				clr.m_g = dlg.Color.G;
				clr.m_b = dlg.Color.B;
				clr.m_a = dlg.Color.A;
				view.SetBkGnd(clr);
				page_view.Update();
			}
			buttonBackground.Checked	= false;
		}

		//---------------------------------------------------------------------------------------------
		// mouse events handlers - to move/rotate/zoom in 3D using mouse
		public void OnMouseDown(MouseEventArgs e)
		{
			// Snapshots the active view's matrix and ambient color and records the press position;
			// without this call OnMouseMove ignores all input.
			ImGearVectorView view	= vector_data.GetView(vector_data.ActiveViewIndex);
			saved_view_matrix		= view.GetMatrix();
			ambient_color			= view.AmbientColor;
			mouse_x					= e.X;
			mouse_y					= e.Y;
		}

		/// <summary>
		/// Clearing the matrix ends the drag, so later moves are ignored until the next press.
		/// </summary>
		public void OnMouseUp()
		{
			saved_view_matrix		= null;
		}

		private double sqr(double x)
		{
			return x*x;
		}

		public void OnMouseMove(MouseEventArgs e)
		{
			if (saved_view_matrix == null)
				return;

			// Ignore drags while the background button is checked, which lasts only while its
			// color dialog is open.
			if (buttonBackground.Checked)
				return;

			// Deltas are measured from the previous move event, not from the press, since mouse_x
			// and mouse_y advance below.
			int dx	= e.X - mouse_x;
			int dy	= e.Y - mouse_y;

			if (0 == dx && 0 == dy)	// if the mouse didn't move since last time - do nothing 
				return;

			mouse_x = e.X;
			mouse_y = e.Y;

			// protection against the form size = 0 - happened during loading the file
			if (0 == visible_size.Width || 0 == visible_size.Height)
				return;

			// take the most up-to-date view matrix
			ImGearVectorView view	= vector_data.GetView(vector_data.ActiveViewIndex);
			// The view is re-read on each move, so changes made elsewhere are picked up; the speed
			// factor below uses elements 12 to 14 of this matrix, the third divided by the view's
			// Focus.
			saved_view_matrix		= view.GetMatrix();

			// defines the speed of movement from the view position and focus
			float r					= (float)Math.Sqrt(sqr(saved_view_matrix[12]) + sqr(saved_view_matrix[13]) + sqr(saved_view_matrix[14]/view.Focus));
			// normalize the speed by form dimensuons
			float ddx				= dx/(1f+2f*visible_size.Width);
			float ddy				= dy/(1f+2f*visible_size.Height);
			// adjust by the vicible zoom factor
			float mx				= ddx * r;
			float my				= ddy * r;

			if (buttonLights.Checked)
			{
                // use opposite direction to prevent white ambient
				ambient_color = view.AmbientColor;
				// Each of the first three channels drops by 3·ddy and is clamped to 0..1: with
				// ambient 0.5, dy = 10 and height 100, ddy ≈ 0.0498 and the channel becomes about
				// 0.35; dragging down darkens, dragging up brightens.
				float[] color = new float[4];
				for (int i = 0; i < 3; i++) 
				{
					color[i]  = ambient_color[i] - 3*ddy;
					if (color[i] > 1)
                        color[i] = 1;
					if (color[i] < 0)
                        color[i] = 0;
				}
                view.AmbientColor = color;
			}
			else if (buttonRotate.Checked)
			{
				// Horizontal drag turns about the Y axis and vertical drag about the X axis, each
				// by 10 times the normalized delta.
				view.Rotate(10.0f * ddx, 0, 1, 0, true);
				view.Rotate(10.0f * ddy, 1, 0, 0, true);
			}
			else if (buttonMove.Checked)
			{
				// X is negated relative to the mouse delta; Y is passed as is.
				view.Move(-mx, my, 0);
			}
			else if (buttonZoom.Checked)
			{
				// Only the sign of my matters: each move event multiplies element 14 by 1.3 when
				// my > 0 (dragging down with r > 0) and divides it otherwise, regardless of drag
				// distance.
				if (my > 0)
                    saved_view_matrix[14] *= 1.3f;
				else
                    saved_view_matrix[14] /= 1.3f;
				view.SetMatrix(saved_view_matrix);
			}
		}

		private void chkDoubleSidedRendering_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vector_data == null)
				return;

			ImGearVectorView view = vector_data.GetView(vector_data.ActiveViewIndex);
			// Flips between the two states the checkbox represents; any other culling value is
			// left unchanged, though the page view still updates.
			switch(view.CullFace)
			{
				case ImGearVectCullFace.NotCulled: 
					view.CullFace = ImGearVectCullFace.Behind;
					break;
				case ImGearVectCullFace.Behind: 
					view.CullFace = ImGearVectCullFace.NotCulled;
					break;
			}
			page_view.Update();
		}
	}
}
