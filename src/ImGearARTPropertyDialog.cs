/*
 * Edits one ImageGear ART annotation mark in place through a tabbed WinForms dialog that is built
 * around the mark's Type. The constructor stores the page view and the mark, and
 * InitPrivateMembers then removes every tab and re-adds and fills only those that suit that type.
 * Each control handler switches on the type again, casts the mark to its concrete class, writes
 * the new value straight into it and calls UpdateView, which recomputes the Statistics tab and
 * refreshes the page view. Setup assigns control values after the handlers are wired, so those
 * handlers also run during construction. The "No ..." check boxes create or null sub-objects and
 * set other check boxes, so the order of their steps matters.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;

using ImageGear.Windows.Forms;

namespace ImageGear.ART.Forms
{
	/// <summary>
	/// Every edit reaches the mark as soon as a control changes, so the dialog holds no pending
	/// state to apply or discard when it closes.
	/// </summary>
	public class ImGearARTPropertyDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds only the tabs that InitPrivateMembers adds back for the current mark type, and
		/// they appear in the order of those Add calls.
		/// </summary>
		private System.Windows.Forms.TabControl tabAttrs;
		/// <summary>
		/// One shared color picker serves every color button; each click handler first loads it
		/// with that button's current swatch, so the picker opens on the color now in use.
		/// </summary>
		private System.Windows.Forms.ColorDialog dlgColor;
		/// <summary>
		/// Its DialogResult is OK, and no Click handler is attached, because the edits are already
		/// on the mark by the time the user closes the dialog.
		/// </summary>
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TabPage tabColor;
		/// <summary>
		/// The four color slots are reused for every mark type: setup relabels them, for example as
		/// Border Color, Fill Color, Text Color or Pin Color, and each button passes the picked
		/// color to the matching ARTPropertyDialogPrv.SetMarkColorN call.
		/// </summary>
		private System.Windows.Forms.Button btnColor1;
		private System.Windows.Forms.Label lblColor1;
		private System.Windows.Forms.Label lblColor2;
		private System.Windows.Forms.Button btnColor2;
		private System.Windows.Forms.Label lblColor3;
		private System.Windows.Forms.Button btnColor3;
		/// <summary>
		/// InitPrivateMembers sets its range to 0..255. For marks that carry a Highlight flag
		/// instead of an opacity, setup narrows it to 0..1, where 0 stands for Highlight true.
		/// </summary>
		private System.Windows.Forms.TrackBar trackOpacity;
		private System.Windows.Forms.Label lblOpacity;
		private System.Windows.Forms.TabPage tabShape;
		private System.Windows.Forms.Label lblStyle;
		/// <summary>
		/// The selected index is cast straight to ImGearARTPenStyle, so the eleven entries added in
		/// InitPrivateMembers must stay in the same order as that enum's values.
		/// </summary>
		private System.Windows.Forms.ComboBox comboStyle;
		private System.Windows.Forms.Label lblWidth;
		/// <summary>
		/// No Maximum is set here, so this NumericUpDown keeps the default 0..100 range; assigning
		/// a width outside that range raises ArgumentOutOfRangeException.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.TabPage tabText;
		/// <summary>
		/// For rich-text marks the box shows the raw RTF and is made read-only; for other text
		/// marks each keystroke is written back into the mark's Text.
		/// </summary>
		private System.Windows.Forms.TextBox txtText;
		/// <summary>
		/// Only changes how txtText wraps and scrolls; it never touches the mark.
		/// </summary>
		private System.Windows.Forms.CheckBox chkWrap;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblEnd;
		/// <summary>
		/// Its index is cast to ImGearARTLineHeadType. For arrows this start-head combo edits the
		/// arrow's single head, and comboEnd stays hidden.
		/// </summary>
		private System.Windows.Forms.ComboBox comboStart;
		private System.Windows.Forms.ComboBox comboEnd;
		/// <summary>
		/// For curve marks this box is moved and reused for Tension, multiplied by 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numStartLen;
		private System.Windows.Forms.NumericUpDown numEndLen;
		/// <summary>
		/// Both angle boxes are capped at 180 in the designer, and both length boxes at 10000.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numStartAng;
		private System.Windows.Forms.Label lblStartLen;
		private System.Windows.Forms.Label lblStartAngle;
		private System.Windows.Forms.Label lblEndLen;
		private System.Windows.Forms.Label lblEndAng;
		private System.Windows.Forms.NumericUpDown numEndAng;
		/// <summary>
		/// Shares its location with chkNoBorder. Only polyline and freehand marks show chkClosed,
		/// and only bordered shapes show chkNoBorder, so the two never appear together.
		/// </summary>
		private System.Windows.Forms.CheckBox chkClosed;
		/// <summary>
		/// Its meaning depends on the mark: a file path for audio, image and image-reference marks,
		/// and the mark's Text for text-from-file marks and text marks of file type.
		/// </summary>
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Button btnFileName;
		/// <summary>
		/// btnFileName_Click sets its filter for the current mark type before each use.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private System.Windows.Forms.TabPage tabFont;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.FontDialog dlgFont;
		private System.Windows.Forms.Label lblFont;
		private System.Windows.Forms.TabPage tabPassword;
		/// <summary>
		/// Masked with '*'; every change goes straight into the encryption mark's Password.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// When checked, the matching color on the mark is null. The box also disables the slot's
		/// label and button and paints the button with the form's BackColor as the empty swatch.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoColor1;
		private System.Windows.Forms.CheckBox chkNoColor2;
		private System.Windows.Forms.CheckBox chkNoColor3;
		/// <summary>
		/// When checked, the mark's Border is null. Its handler also enables or disables the style,
		/// width, border-color and shading controls together.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoBorder;
		/// <summary>
		/// Only text marks show this box; its value goes to BorderShading.
		/// </summary>
		private System.Windows.Forms.CheckBox chkShading;
		private System.Windows.Forms.TabPage tabImage;
		private System.Windows.Forms.Label lblColor4;
		private System.Windows.Forms.Button btnColor4;
		/// <summary>
		/// Pin-color slot used only for text marks. chkNoPin drives it, because a pin color needs a
		/// pin to exist.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoColor4;
		private System.Windows.Forms.Label lblImageAlign;
		/// <summary>
		/// Horizontal alignment: index i is stored as i &lt;&lt; 4 in AlignmentH, and read back
		/// with &gt;&gt; 4.
		/// </summary>
		private System.Windows.Forms.ComboBox comboImageAlign;
		private System.Windows.Forms.Label lblImageOrientation;
		/// <summary>
		/// Orientation values are 1-based while the items are 0-based, so the index is always
		/// Orientation minus 1.
		/// </summary>
		private System.Windows.Forms.ComboBox comboImageOrientation;
		private System.Windows.Forms.Label lblImageFitMode;
		/// <summary>
		/// Its index is cast directly to ImGearFitModes, so the four items follow that enum's
		/// order.
		/// </summary>
		private System.Windows.Forms.ComboBox comboImageFitMode;
		private System.Windows.Forms.Label lblImageAspect;
		/// <summary>
		/// Parsed as a double on every text change; invalid text shows a message and leaves the
		/// mark unchanged.
		/// </summary>
		private System.Windows.Forms.TextBox txtImageAspect;
		/// <summary>
		/// Vertical alignment: the index is cast straight to ImGearAlignmentVModes, unlike the
		/// shifted horizontal combo.
		/// </summary>
		private System.Windows.Forms.ComboBox comboImageAlign2;
		private System.Windows.Forms.TabPage tabFile;
		/// <summary>
		/// Only text marks show it. Its index is cast to ImGearARTTextType, and picking the file
		/// type swaps the Text tab for the File tab.
		/// </summary>
		private System.Windows.Forms.ComboBox comboTextType;
		/// <summary>
		/// Labelled "Play" for audio marks and "Embed" for image marks; it is hidden for other
		/// types.
		/// </summary>
		private System.Windows.Forms.Button btnFileAction;
		private System.Windows.Forms.TabPage tabMeasure;
		private System.Windows.Forms.Label lblPrecision;
		/// <summary>
		/// Uses the default 0..100 NumericUpDown range, so a mark precision outside it throws when
		/// setup assigns it.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numPrecision;
		private System.Windows.Forms.Label lblMeasure1;
		/// <summary>
		/// Start line length for ruler and polyline-ruler marks, or arc radius for protractors,
		/// capped at 500.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numMeasure1;
		private System.Windows.Forms.Label lblMeasure2;
		/// <summary>
		/// End line length for ruler and polyline-ruler marks; hidden for protractors.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numMeasure2;
		/// <summary>
		/// The only control that is not tied to a mark type: it writes m_Mark.Visible for every
		/// mark.
		/// </summary>
		private System.Windows.Forms.CheckBox chkVisible;
		private System.Windows.Forms.Label lblCalloutStyle;
		/// <summary>
		/// Callout line pen style; like comboStyle, its index is cast to ImGearARTPenStyle.
		/// </summary>
		private System.Windows.Forms.ComboBox comboCalloutStyle;
		private System.Windows.Forms.Label lblCalloutWidth;
		/// <summary>
		/// Width of the callout line. It is usable only while chkNoCalloutAttrs is unchecked,
		/// because it writes to Callout.Line without a null check.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numCalloutWidth;
		/// <summary>
		/// Checked means the mark's Callout is null; its handler also forces chkNoCalloutAttrs on.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoCallout;
		/// <summary>
		/// Checked means Callout.Line is null; its handler also forces chkNoCalloutColor on.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoCalloutAttrs;
		private System.Windows.Forms.TabPage tabCallout;
		private System.Windows.Forms.Label lblCalloutType;
		/// <summary>
		/// Its index is cast to ImGearARTCalloutType; the items are Line and Triangle, in that
		/// order.
		/// </summary>
		private System.Windows.Forms.ComboBox comboCalloutType;
		private System.Windows.Forms.Label lblCalloutColor;
		private System.Windows.Forms.Button btnCalloutColor;
		/// <summary>
		/// Checked means Callout.Line.Color is null.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoCalloutColor;
		private System.Windows.Forms.TabPage tabPin;
		private System.Windows.Forms.Label lblPinAlign;
		/// <summary>
		/// Only the text-mark setup adds its four items; the index is cast to
		/// ImGearARTPinAlignment.
		/// </summary>
		private System.Windows.Forms.ComboBox comboPinAlign;
		/// <summary>
		/// Checked means the text mark's Pin is null; its handler also toggles the pin-color box.
		/// </summary>
		private System.Windows.Forms.CheckBox chkNoPin;
		private System.Windows.Forms.TabPage tabStat;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.Label labelPerimeter;
		private System.Windows.Forms.Label labelArea;
		/// <summary>
		/// The five statistics boxes are read-only and filled only by tabStat_Recalculate.
		/// </summary>
		private System.Windows.Forms.TextBox txtLength;
		private System.Windows.Forms.TextBox txtPerimeter;
		private System.Windows.Forms.TextBox txtBoundsArea;
		private System.Windows.Forms.TextBox txtBoundsPerimeter;
		private System.Windows.Forms.TextBox txtArea;
		private System.Windows.Forms.Label labelBoundsArea;
		private System.Windows.Forms.Label labelBoundsPerimeter;
		private System.Windows.Forms.Label lblMeasurementUnits;
		/// <summary>
		/// Unit for ruler and polyline-ruler marks; a change recomputes the mark's aspect fields
		/// and rewrites its Label.
		/// </summary>
		private System.Windows.Forms.ComboBox comboMeasurementUnits;
		private System.Windows.Forms.Label labelStatMeasurementUnit;
		/// <summary>
		/// Unit for the Statistics tab only; it sets Statistics.Unit and leaves ruler labels
		/// untouched.
		/// </summary>
		private System.Windows.Forms.ComboBox comboStatMeasurementUnit;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies the page DIB's image resolution to the statistics and the unit converter, and
		/// is refreshed after every edit.
		/// </summary>
		private ImGearPageView m_PageView = null;
		/// <summary>
		/// Edited in place by every handler; all casts depend on its Type, which is read again on
		/// each event.
		/// </summary>
		private ImGearARTMark m_Mark = null;

		/// <summary>
		/// Declared as object[] so it can go straight into ComboBox.Items.AddRange; the array order
		/// is the order the units appear in both unit combos.
		/// </summary>
		private object[] m_MeasurementUnits = {
												  ImGearARTMeasurementUnit.Pixel,
												  ImGearARTMeasurementUnit.Inch,
												  ImGearARTMeasurementUnit.Yard,
												  ImGearARTMeasurementUnit.Foot,
												  ImGearARTMeasurementUnit.Mile,
												  ImGearARTMeasurementUnit.Micrometer,
												  ImGearARTMeasurementUnit.Millimeter,
												  ImGearARTMeasurementUnit.Centimeter,
                                                  ImGearARTMeasurementUnit.Decimeter,
                                                  ImGearARTMeasurementUnit.Meter,
												  ImGearARTMeasurementUnit.Dekameter,
												  ImGearARTMeasurementUnit.Kilometer
											  };
		/// <summary>
		/// Maps each unit's Abbreviation to the unit, so setup can recover a ruler's unit from the
		/// text of its Label.
		/// </summary>
		private Dictionary<string, ImGearARTMeasurementUnit> m_measurementUnitsAbbreviations = new Dictionary<string, ImGearARTMeasurementUnit>();

		/// <summary>
		/// pageView must have a page with a DIB and mark must be non-null, because
		/// InitPrivateMembers reads both and ends by computing statistics from the page's image
		/// resolution.
		/// </summary>
		public ImGearARTPropertyDialog(ImGearPageView pageView, ImGearARTMark mark)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both fields must be set before InitPrivateMembers, because the control assignments
			// there raise change handlers that read m_Mark and call UpdateView on m_PageView.
			m_PageView = pageView;
			m_Mark = mark;

			// the rest of the private fields initialization
			InitPrivateMembers();

			// adding of units
			comboStatMeasurementUnit.Items.AddRange(this.m_MeasurementUnits);

			// selecting of units item from the list
			comboStatMeasurementUnit.SelectedItem = this.m_Mark.Statistics.Unit;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
            this.tabAttrs = new System.Windows.Forms.TabControl();
            this.tabFont = new System.Windows.Forms.TabPage();
            this.lblFont = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.tabImage = new System.Windows.Forms.TabPage();
            this.comboImageAlign2 = new System.Windows.Forms.ComboBox();
            this.txtImageAspect = new System.Windows.Forms.TextBox();
            this.lblImageAspect = new System.Windows.Forms.Label();
            this.comboImageFitMode = new System.Windows.Forms.ComboBox();
            this.lblImageFitMode = new System.Windows.Forms.Label();
            this.comboImageOrientation = new System.Windows.Forms.ComboBox();
            this.lblImageOrientation = new System.Windows.Forms.Label();
            this.lblImageAlign = new System.Windows.Forms.Label();
            this.comboImageAlign = new System.Windows.Forms.ComboBox();
            this.tabPin = new System.Windows.Forms.TabPage();
            this.lblPinAlign = new System.Windows.Forms.Label();
            this.comboPinAlign = new System.Windows.Forms.ComboBox();
            this.chkNoPin = new System.Windows.Forms.CheckBox();
            this.tabCallout = new System.Windows.Forms.TabPage();
            this.chkNoCalloutColor = new System.Windows.Forms.CheckBox();
            this.btnCalloutColor = new System.Windows.Forms.Button();
            this.lblCalloutColor = new System.Windows.Forms.Label();
            this.comboCalloutType = new System.Windows.Forms.ComboBox();
            this.lblCalloutType = new System.Windows.Forms.Label();
            this.chkNoCalloutAttrs = new System.Windows.Forms.CheckBox();
            this.chkNoCallout = new System.Windows.Forms.CheckBox();
            this.numCalloutWidth = new System.Windows.Forms.NumericUpDown();
            this.lblCalloutWidth = new System.Windows.Forms.Label();
            this.comboCalloutStyle = new System.Windows.Forms.ComboBox();
            this.lblCalloutStyle = new System.Windows.Forms.Label();
            this.tabShape = new System.Windows.Forms.TabPage();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.chkShading = new System.Windows.Forms.CheckBox();
            this.chkNoBorder = new System.Windows.Forms.CheckBox();
            this.chkClosed = new System.Windows.Forms.CheckBox();
            this.numEndAng = new System.Windows.Forms.NumericUpDown();
            this.lblEndAng = new System.Windows.Forms.Label();
            this.lblEndLen = new System.Windows.Forms.Label();
            this.lblStartAngle = new System.Windows.Forms.Label();
            this.lblStartLen = new System.Windows.Forms.Label();
            this.numStartAng = new System.Windows.Forms.NumericUpDown();
            this.numEndLen = new System.Windows.Forms.NumericUpDown();
            this.numStartLen = new System.Windows.Forms.NumericUpDown();
            this.comboEnd = new System.Windows.Forms.ComboBox();
            this.comboStart = new System.Windows.Forms.ComboBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.lblWidth = new System.Windows.Forms.Label();
            this.comboStyle = new System.Windows.Forms.ComboBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.tabText = new System.Windows.Forms.TabPage();
            this.comboTextType = new System.Windows.Forms.ComboBox();
            this.chkWrap = new System.Windows.Forms.CheckBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.tabColor = new System.Windows.Forms.TabPage();
            this.chkNoColor4 = new System.Windows.Forms.CheckBox();
            this.btnColor4 = new System.Windows.Forms.Button();
            this.lblColor4 = new System.Windows.Forms.Label();
            this.chkNoColor3 = new System.Windows.Forms.CheckBox();
            this.chkNoColor2 = new System.Windows.Forms.CheckBox();
            this.chkNoColor1 = new System.Windows.Forms.CheckBox();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.trackOpacity = new System.Windows.Forms.TrackBar();
            this.btnColor3 = new System.Windows.Forms.Button();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.btnColor2 = new System.Windows.Forms.Button();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.btnColor1 = new System.Windows.Forms.Button();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.tabMeasure = new System.Windows.Forms.TabPage();
            this.comboMeasurementUnits = new System.Windows.Forms.ComboBox();
            this.lblMeasurementUnits = new System.Windows.Forms.Label();
            this.numMeasure2 = new System.Windows.Forms.NumericUpDown();
            this.lblMeasure2 = new System.Windows.Forms.Label();
            this.numMeasure1 = new System.Windows.Forms.NumericUpDown();
            this.lblMeasure1 = new System.Windows.Forms.Label();
            this.numPrecision = new System.Windows.Forms.NumericUpDown();
            this.lblPrecision = new System.Windows.Forms.Label();
            this.tabPassword = new System.Windows.Forms.TabPage();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.tabFile = new System.Windows.Forms.TabPage();
            this.btnFileAction = new System.Windows.Forms.Button();
            this.btnFileName = new System.Windows.Forms.Button();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.tabStat = new System.Windows.Forms.TabPage();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtPerimeter = new System.Windows.Forms.TextBox();
            this.txtBoundsArea = new System.Windows.Forms.TextBox();
            this.txtBoundsPerimeter = new System.Windows.Forms.TextBox();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.labelBoundsArea = new System.Windows.Forms.Label();
            this.labelLength = new System.Windows.Forms.Label();
            this.labelBoundsPerimeter = new System.Windows.Forms.Label();
            this.labelPerimeter = new System.Windows.Forms.Label();
            this.labelArea = new System.Windows.Forms.Label();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.comboStatMeasurementUnit = new System.Windows.Forms.ComboBox();
            this.labelStatMeasurementUnit = new System.Windows.Forms.Label();
            this.tabAttrs.SuspendLayout();
            this.tabFont.SuspendLayout();
            this.tabImage.SuspendLayout();
            this.tabPin.SuspendLayout();
            this.tabCallout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCalloutWidth)).BeginInit();
            this.tabShape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndAng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartAng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            this.tabText.SuspendLayout();
            this.tabColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackOpacity)).BeginInit();
            this.tabMeasure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrecision)).BeginInit();
            this.tabPassword.SuspendLayout();
            this.tabFile.SuspendLayout();
            this.tabStat.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAttrs
            // 
            this.tabAttrs.Controls.Add(this.tabFont);
            this.tabAttrs.Controls.Add(this.tabImage);
            this.tabAttrs.Controls.Add(this.tabPin);
            this.tabAttrs.Controls.Add(this.tabCallout);
            this.tabAttrs.Controls.Add(this.tabShape);
            this.tabAttrs.Controls.Add(this.tabText);
            this.tabAttrs.Controls.Add(this.tabColor);
            this.tabAttrs.Controls.Add(this.tabMeasure);
            this.tabAttrs.Controls.Add(this.tabPassword);
            this.tabAttrs.Controls.Add(this.tabFile);
            this.tabAttrs.Controls.Add(this.tabStat);
            this.tabAttrs.Location = new System.Drawing.Point(8, 8);
            this.tabAttrs.Name = "tabAttrs";
            this.tabAttrs.SelectedIndex = 0;
            this.tabAttrs.Size = new System.Drawing.Size(344, 216);
            this.tabAttrs.TabIndex = 0;
            // 
            // tabFont
            // 
            this.tabFont.Controls.Add(this.lblFont);
            this.tabFont.Controls.Add(this.btnFont);
            this.tabFont.Location = new System.Drawing.Point(4, 22);
            this.tabFont.Name = "tabFont";
            this.tabFont.Size = new System.Drawing.Size(336, 190);
            this.tabFont.TabIndex = 4;
            this.tabFont.Text = "Font";
            // 
            // lblFont
            // 
            this.lblFont.Location = new System.Drawing.Point(16, 24);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(96, 16);
            this.lblFont.TabIndex = 1;
            this.lblFont.Text = "Change Attributes";
            // 
            // btnFont
            // 
            this.btnFont.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFont.Location = new System.Drawing.Point(112, 16);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(32, 24);
            this.btnFont.TabIndex = 0;
            this.btnFont.Text = "...";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // tabImage
            // 
            this.tabImage.Controls.Add(this.comboImageAlign2);
            this.tabImage.Controls.Add(this.txtImageAspect);
            this.tabImage.Controls.Add(this.lblImageAspect);
            this.tabImage.Controls.Add(this.comboImageFitMode);
            this.tabImage.Controls.Add(this.lblImageFitMode);
            this.tabImage.Controls.Add(this.comboImageOrientation);
            this.tabImage.Controls.Add(this.lblImageOrientation);
            this.tabImage.Controls.Add(this.lblImageAlign);
            this.tabImage.Controls.Add(this.comboImageAlign);
            this.tabImage.Location = new System.Drawing.Point(4, 22);
            this.tabImage.Name = "tabImage";
            this.tabImage.Size = new System.Drawing.Size(336, 190);
            this.tabImage.TabIndex = 6;
            this.tabImage.Text = "Image";
            // 
            // comboImageAlign2
            // 
            this.comboImageAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageAlign2.Location = new System.Drawing.Point(208, 16);
            this.comboImageAlign2.Name = "comboImageAlign2";
            this.comboImageAlign2.Size = new System.Drawing.Size(72, 21);
            this.comboImageAlign2.TabIndex = 10;
            this.comboImageAlign2.SelectedIndexChanged += new System.EventHandler(this.comboImageAlign2_SelectedIndexChanged);
            // 
            // txtImageAspect
            // 
            this.txtImageAspect.Location = new System.Drawing.Point(112, 112);
            this.txtImageAspect.Name = "txtImageAspect";
            this.txtImageAspect.Size = new System.Drawing.Size(80, 20);
            this.txtImageAspect.TabIndex = 9;
            this.txtImageAspect.TextChanged += new System.EventHandler(this.txtImageAspect_TextChanged);
            // 
            // lblImageAspect
            // 
            this.lblImageAspect.Location = new System.Drawing.Point(16, 120);
            this.lblImageAspect.Name = "lblImageAspect";
            this.lblImageAspect.Size = new System.Drawing.Size(96, 16);
            this.lblImageAspect.TabIndex = 8;
            this.lblImageAspect.Text = "Aspect Ratio";
            // 
            // comboImageFitMode
            // 
            this.comboImageFitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageFitMode.Location = new System.Drawing.Point(112, 80);
            this.comboImageFitMode.Name = "comboImageFitMode";
            this.comboImageFitMode.Size = new System.Drawing.Size(168, 21);
            this.comboImageFitMode.TabIndex = 7;
            this.comboImageFitMode.SelectedIndexChanged += new System.EventHandler(this.comboImageFitMode_SelectedIndexChanged);
            // 
            // lblImageFitMode
            // 
            this.lblImageFitMode.Location = new System.Drawing.Point(16, 88);
            this.lblImageFitMode.Name = "lblImageFitMode";
            this.lblImageFitMode.Size = new System.Drawing.Size(96, 16);
            this.lblImageFitMode.TabIndex = 6;
            this.lblImageFitMode.Text = "Fit Mode";
            // 
            // comboImageOrientation
            // 
            this.comboImageOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageOrientation.Location = new System.Drawing.Point(112, 48);
            this.comboImageOrientation.Name = "comboImageOrientation";
            this.comboImageOrientation.Size = new System.Drawing.Size(168, 21);
            this.comboImageOrientation.TabIndex = 5;
            this.comboImageOrientation.SelectedIndexChanged += new System.EventHandler(this.comboImageOrientation_SelectedIndexChanged);
            // 
            // lblImageOrientation
            // 
            this.lblImageOrientation.Location = new System.Drawing.Point(16, 56);
            this.lblImageOrientation.Name = "lblImageOrientation";
            this.lblImageOrientation.Size = new System.Drawing.Size(96, 16);
            this.lblImageOrientation.TabIndex = 3;
            this.lblImageOrientation.Text = "Orientation";
            // 
            // lblImageAlign
            // 
            this.lblImageAlign.Location = new System.Drawing.Point(16, 24);
            this.lblImageAlign.Name = "lblImageAlign";
            this.lblImageAlign.Size = new System.Drawing.Size(96, 16);
            this.lblImageAlign.TabIndex = 2;
            this.lblImageAlign.Text = "Alignment";
            // 
            // comboImageAlign
            // 
            this.comboImageAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageAlign.Location = new System.Drawing.Point(112, 16);
            this.comboImageAlign.Name = "comboImageAlign";
            this.comboImageAlign.Size = new System.Drawing.Size(88, 21);
            this.comboImageAlign.TabIndex = 1;
            this.comboImageAlign.SelectedIndexChanged += new System.EventHandler(this.comboImageAlign_SelectedIndexChanged);
            // 
            // tabPin
            // 
            this.tabPin.Controls.Add(this.lblPinAlign);
            this.tabPin.Controls.Add(this.comboPinAlign);
            this.tabPin.Controls.Add(this.chkNoPin);
            this.tabPin.Location = new System.Drawing.Point(4, 22);
            this.tabPin.Name = "tabPin";
            this.tabPin.Size = new System.Drawing.Size(336, 190);
            this.tabPin.TabIndex = 9;
            this.tabPin.Text = "Pin";
            // 
            // lblPinAlign
            // 
            this.lblPinAlign.Location = new System.Drawing.Point(23, 47);
            this.lblPinAlign.Name = "lblPinAlign";
            this.lblPinAlign.Size = new System.Drawing.Size(96, 15);
            this.lblPinAlign.TabIndex = 4;
            this.lblPinAlign.Text = "Alignment";
            // 
            // comboPinAlign
            // 
            this.comboPinAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPinAlign.Location = new System.Drawing.Point(119, 40);
            this.comboPinAlign.Name = "comboPinAlign";
            this.comboPinAlign.Size = new System.Drawing.Size(144, 21);
            this.comboPinAlign.TabIndex = 3;
            this.comboPinAlign.SelectedIndexChanged += new System.EventHandler(this.comboPinAlign_SelectedIndexChanged);
            // 
            // chkNoPin
            // 
            this.chkNoPin.Location = new System.Drawing.Point(26, 18);
            this.chkNoPin.Name = "chkNoPin";
            this.chkNoPin.Size = new System.Drawing.Size(64, 17);
            this.chkNoPin.TabIndex = 1;
            this.chkNoPin.Text = "No Pin";
            this.chkNoPin.Visible = false;
            this.chkNoPin.CheckedChanged += new System.EventHandler(this.chkNoPin_CheckedChanged);
            // 
            // tabCallout
            // 
            this.tabCallout.Controls.Add(this.chkNoCalloutColor);
            this.tabCallout.Controls.Add(this.btnCalloutColor);
            this.tabCallout.Controls.Add(this.lblCalloutColor);
            this.tabCallout.Controls.Add(this.comboCalloutType);
            this.tabCallout.Controls.Add(this.lblCalloutType);
            this.tabCallout.Controls.Add(this.chkNoCalloutAttrs);
            this.tabCallout.Controls.Add(this.chkNoCallout);
            this.tabCallout.Controls.Add(this.numCalloutWidth);
            this.tabCallout.Controls.Add(this.lblCalloutWidth);
            this.tabCallout.Controls.Add(this.comboCalloutStyle);
            this.tabCallout.Controls.Add(this.lblCalloutStyle);
            this.tabCallout.Location = new System.Drawing.Point(4, 22);
            this.tabCallout.Name = "tabCallout";
            this.tabCallout.Size = new System.Drawing.Size(336, 190);
            this.tabCallout.TabIndex = 8;
            this.tabCallout.Text = "Callout";
            // 
            // chkNoCalloutColor
            // 
            this.chkNoCalloutColor.Location = new System.Drawing.Point(152, 144);
            this.chkNoCalloutColor.Name = "chkNoCalloutColor";
            this.chkNoCalloutColor.Size = new System.Drawing.Size(96, 24);
            this.chkNoCalloutColor.TabIndex = 34;
            this.chkNoCalloutColor.Text = "No Color";
            this.chkNoCalloutColor.CheckedChanged += new System.EventHandler(this.chkNoCalloutColor_CheckedChanged);
            // 
            // btnCalloutColor
            // 
            this.btnCalloutColor.Location = new System.Drawing.Point(112, 144);
            this.btnCalloutColor.Name = "btnCalloutColor";
            this.btnCalloutColor.Size = new System.Drawing.Size(24, 24);
            this.btnCalloutColor.TabIndex = 33;
            this.btnCalloutColor.Click += new System.EventHandler(this.btnCalloutColor_Click);
            // 
            // lblCalloutColor
            // 
            this.lblCalloutColor.Location = new System.Drawing.Point(16, 152);
            this.lblCalloutColor.Name = "lblCalloutColor";
            this.lblCalloutColor.Size = new System.Drawing.Size(96, 16);
            this.lblCalloutColor.TabIndex = 32;
            this.lblCalloutColor.Text = "Color";
            // 
            // comboCalloutType
            // 
            this.comboCalloutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCalloutType.Location = new System.Drawing.Point(112, 40);
            this.comboCalloutType.Name = "comboCalloutType";
            this.comboCalloutType.Size = new System.Drawing.Size(160, 21);
            this.comboCalloutType.TabIndex = 31;
            this.comboCalloutType.SelectedIndexChanged += new System.EventHandler(this.comboCalloutType_SelectedIndexChanged);
            // 
            // lblCalloutType
            // 
            this.lblCalloutType.Location = new System.Drawing.Point(16, 48);
            this.lblCalloutType.Name = "lblCalloutType";
            this.lblCalloutType.Size = new System.Drawing.Size(96, 16);
            this.lblCalloutType.TabIndex = 30;
            this.lblCalloutType.Text = "Type";
            // 
            // chkNoCalloutAttrs
            // 
            this.chkNoCalloutAttrs.Location = new System.Drawing.Point(168, 80);
            this.chkNoCalloutAttrs.Name = "chkNoCalloutAttrs";
            this.chkNoCalloutAttrs.Size = new System.Drawing.Size(72, 16);
            this.chkNoCalloutAttrs.TabIndex = 29;
            this.chkNoCalloutAttrs.Text = "No Attrs";
            this.chkNoCalloutAttrs.CheckedChanged += new System.EventHandler(this.chkNoCalloutAttrs_CheckedChanged);
            // 
            // chkNoCallout
            // 
            this.chkNoCallout.Location = new System.Drawing.Point(168, 16);
            this.chkNoCallout.Name = "chkNoCallout";
            this.chkNoCallout.Size = new System.Drawing.Size(80, 16);
            this.chkNoCallout.TabIndex = 28;
            this.chkNoCallout.Text = "No Callout";
            this.chkNoCallout.CheckedChanged += new System.EventHandler(this.chkNoCallout_CheckedChanged);
            // 
            // numCalloutWidth
            // 
            this.numCalloutWidth.Location = new System.Drawing.Point(112, 80);
            this.numCalloutWidth.Name = "numCalloutWidth";
            this.numCalloutWidth.Size = new System.Drawing.Size(39, 20);
            this.numCalloutWidth.TabIndex = 27;
            this.numCalloutWidth.Value = new System.Decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numCalloutWidth.ValueChanged += new System.EventHandler(this.numCalloutWidth_ValueChanged);
            // 
            // lblCalloutWidth
            // 
            this.lblCalloutWidth.Location = new System.Drawing.Point(16, 88);
            this.lblCalloutWidth.Name = "lblCalloutWidth";
            this.lblCalloutWidth.Size = new System.Drawing.Size(96, 16);
            this.lblCalloutWidth.TabIndex = 26;
            this.lblCalloutWidth.Text = "Width";
            // 
            // comboCalloutStyle
            // 
            this.comboCalloutStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCalloutStyle.Location = new System.Drawing.Point(112, 112);
            this.comboCalloutStyle.Name = "comboCalloutStyle";
            this.comboCalloutStyle.Size = new System.Drawing.Size(160, 21);
            this.comboCalloutStyle.TabIndex = 25;
            this.comboCalloutStyle.SelectedIndexChanged += new System.EventHandler(this.comboCalloutStyle_SelectedIndexChanged);
            // 
            // lblCalloutStyle
            // 
            this.lblCalloutStyle.Location = new System.Drawing.Point(16, 120);
            this.lblCalloutStyle.Name = "lblCalloutStyle";
            this.lblCalloutStyle.Size = new System.Drawing.Size(96, 16);
            this.lblCalloutStyle.TabIndex = 24;
            this.lblCalloutStyle.Text = "Style";
            // 
            // tabShape
            // 
            this.tabShape.Controls.Add(this.chkVisible);
            this.tabShape.Controls.Add(this.chkShading);
            this.tabShape.Controls.Add(this.chkNoBorder);
            this.tabShape.Controls.Add(this.chkClosed);
            this.tabShape.Controls.Add(this.numEndAng);
            this.tabShape.Controls.Add(this.lblEndAng);
            this.tabShape.Controls.Add(this.lblEndLen);
            this.tabShape.Controls.Add(this.lblStartAngle);
            this.tabShape.Controls.Add(this.lblStartLen);
            this.tabShape.Controls.Add(this.numStartAng);
            this.tabShape.Controls.Add(this.numEndLen);
            this.tabShape.Controls.Add(this.numStartLen);
            this.tabShape.Controls.Add(this.comboEnd);
            this.tabShape.Controls.Add(this.comboStart);
            this.tabShape.Controls.Add(this.lblEnd);
            this.tabShape.Controls.Add(this.lblStart);
            this.tabShape.Controls.Add(this.numWidth);
            this.tabShape.Controls.Add(this.lblWidth);
            this.tabShape.Controls.Add(this.comboStyle);
            this.tabShape.Controls.Add(this.lblStyle);
            this.tabShape.Location = new System.Drawing.Point(4, 22);
            this.tabShape.Name = "tabShape";
            this.tabShape.Size = new System.Drawing.Size(336, 190);
            this.tabShape.TabIndex = 0;
            this.tabShape.Text = "Shape";
            // 
            // chkVisible
            // 
            this.chkVisible.Location = new System.Drawing.Point(256, 16);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(72, 16);
            this.chkVisible.TabIndex = 23;
            this.chkVisible.Text = "Visible";
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // chkShading
            // 
            this.chkShading.Location = new System.Drawing.Point(112, 80);
            this.chkShading.Name = "chkShading";
            this.chkShading.Size = new System.Drawing.Size(96, 16);
            this.chkShading.TabIndex = 22;
            this.chkShading.Text = "Shading";
            this.chkShading.Visible = false;
            this.chkShading.CheckedChanged += new System.EventHandler(this.chkShading_CheckedChanged);
            // 
            // chkNoBorder
            // 
            this.chkNoBorder.Location = new System.Drawing.Point(168, 16);
            this.chkNoBorder.Name = "chkNoBorder";
            this.chkNoBorder.Size = new System.Drawing.Size(80, 16);
            this.chkNoBorder.TabIndex = 21;
            this.chkNoBorder.Text = "No Border";
            this.chkNoBorder.Visible = false;
            this.chkNoBorder.CheckedChanged += new System.EventHandler(this.chkNoBorder_CheckedChanged);
            // 
            // chkClosed
            // 
            this.chkClosed.Location = new System.Drawing.Point(168, 16);
            this.chkClosed.Name = "chkClosed";
            this.chkClosed.Size = new System.Drawing.Size(64, 16);
            this.chkClosed.TabIndex = 20;
            this.chkClosed.Text = "Closed";
            this.chkClosed.Visible = false;
            this.chkClosed.CheckedChanged += new System.EventHandler(this.chkClosed_CheckedChanged);
            // 
            // numEndAng
            // 
            this.numEndAng.Location = new System.Drawing.Point(232, 160);
            this.numEndAng.Maximum = new System.Decimal(new int[] {
                                                                      180,
                                                                      0,
                                                                      0,
                                                                      0});
            this.numEndAng.Name = "numEndAng";
            this.numEndAng.Size = new System.Drawing.Size(40, 20);
            this.numEndAng.TabIndex = 19;
            this.numEndAng.Visible = false;
            this.numEndAng.ValueChanged += new System.EventHandler(this.numEndAng_ValueChanged);
            // 
            // lblEndAng
            // 
            this.lblEndAng.Location = new System.Drawing.Point(192, 160);
            this.lblEndAng.Name = "lblEndAng";
            this.lblEndAng.Size = new System.Drawing.Size(40, 16);
            this.lblEndAng.TabIndex = 18;
            this.lblEndAng.Text = "Angle";
            this.lblEndAng.Visible = false;
            // 
            // lblEndLen
            // 
            this.lblEndLen.Location = new System.Drawing.Point(112, 160);
            this.lblEndLen.Name = "lblEndLen";
            this.lblEndLen.Size = new System.Drawing.Size(32, 16);
            this.lblEndLen.TabIndex = 17;
            this.lblEndLen.Text = "Len";
            this.lblEndLen.Visible = false;
            // 
            // lblStartAngle
            // 
            this.lblStartAngle.Location = new System.Drawing.Point(192, 104);
            this.lblStartAngle.Name = "lblStartAngle";
            this.lblStartAngle.Size = new System.Drawing.Size(40, 16);
            this.lblStartAngle.TabIndex = 16;
            this.lblStartAngle.Text = "Angle";
            this.lblStartAngle.Visible = false;
            // 
            // lblStartLen
            // 
            this.lblStartLen.Location = new System.Drawing.Point(112, 104);
            this.lblStartLen.Name = "lblStartLen";
            this.lblStartLen.Size = new System.Drawing.Size(32, 16);
            this.lblStartLen.TabIndex = 15;
            this.lblStartLen.Text = "Len";
            this.lblStartLen.Visible = false;
            // 
            // numStartAng
            // 
            this.numStartAng.Location = new System.Drawing.Point(232, 104);
            this.numStartAng.Maximum = new System.Decimal(new int[] {
                                                                        180,
                                                                        0,
                                                                        0,
                                                                        0});
            this.numStartAng.Name = "numStartAng";
            this.numStartAng.Size = new System.Drawing.Size(40, 20);
            this.numStartAng.TabIndex = 14;
            this.numStartAng.Visible = false;
            this.numStartAng.ValueChanged += new System.EventHandler(this.numStartAng_ValueChanged);
            // 
            // numEndLen
            // 
            this.numEndLen.Location = new System.Drawing.Point(144, 160);
            this.numEndLen.Maximum = new System.Decimal(new int[] {
                                                                      10000,
                                                                      0,
                                                                      0,
                                                                      0});
            this.numEndLen.Name = "numEndLen";
            this.numEndLen.Size = new System.Drawing.Size(40, 20);
            this.numEndLen.TabIndex = 13;
            this.numEndLen.Visible = false;
            this.numEndLen.ValueChanged += new System.EventHandler(this.numEndLen_ValueChanged);
            // 
            // numStartLen
            // 
            this.numStartLen.Location = new System.Drawing.Point(144, 104);
            this.numStartLen.Maximum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.numStartLen.Name = "numStartLen";
            this.numStartLen.Size = new System.Drawing.Size(40, 20);
            this.numStartLen.TabIndex = 12;
            this.numStartLen.Visible = false;
            this.numStartLen.ValueChanged += new System.EventHandler(this.numStartLen_ValueChanged);
            // 
            // comboEnd
            // 
            this.comboEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEnd.Location = new System.Drawing.Point(112, 136);
            this.comboEnd.Name = "comboEnd";
            this.comboEnd.Size = new System.Drawing.Size(160, 21);
            this.comboEnd.TabIndex = 9;
            this.comboEnd.Visible = false;
            this.comboEnd.SelectedIndexChanged += new System.EventHandler(this.comboEnd_SelectedIndexChanged);
            // 
            // comboStart
            // 
            this.comboStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStart.Location = new System.Drawing.Point(112, 80);
            this.comboStart.Name = "comboStart";
            this.comboStart.Size = new System.Drawing.Size(160, 21);
            this.comboStart.TabIndex = 8;
            this.comboStart.Visible = false;
            this.comboStart.SelectedIndexChanged += new System.EventHandler(this.comboStart_SelectedIndexChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(16, 136);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(88, 16);
            this.lblEnd.TabIndex = 7;
            this.lblEnd.Text = "End";
            this.lblEnd.Visible = false;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(16, 88);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(88, 16);
            this.lblStart.TabIndex = 6;
            this.lblStart.Text = "Start";
            this.lblStart.Visible = false;
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(112, 16);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(40, 20);
            this.numWidth.TabIndex = 5;
            this.numWidth.Value = new System.Decimal(new int[] {
                                                                   1,
                                                                   0,
                                                                   0,
                                                                   0});
            this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(16, 24);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(96, 16);
            this.lblWidth.TabIndex = 2;
            this.lblWidth.Text = "Width";
            // 
            // comboStyle
            // 
            this.comboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStyle.Location = new System.Drawing.Point(112, 48);
            this.comboStyle.Name = "comboStyle";
            this.comboStyle.Size = new System.Drawing.Size(160, 21);
            this.comboStyle.TabIndex = 1;
            this.comboStyle.SelectedIndexChanged += new System.EventHandler(this.comboStyle_SelectedIndexChanged);
            // 
            // lblStyle
            // 
            this.lblStyle.Location = new System.Drawing.Point(16, 56);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(96, 16);
            this.lblStyle.TabIndex = 0;
            this.lblStyle.Text = "Style";
            // 
            // tabText
            // 
            this.tabText.Controls.Add(this.comboTextType);
            this.tabText.Controls.Add(this.chkWrap);
            this.tabText.Controls.Add(this.txtText);
            this.tabText.Location = new System.Drawing.Point(4, 22);
            this.tabText.Name = "tabText";
            this.tabText.Size = new System.Drawing.Size(336, 190);
            this.tabText.TabIndex = 2;
            this.tabText.Text = "Text";
            // 
            // comboTextType
            // 
            this.comboTextType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextType.Location = new System.Drawing.Point(184, 160);
            this.comboTextType.Name = "comboTextType";
            this.comboTextType.Size = new System.Drawing.Size(144, 21);
            this.comboTextType.TabIndex = 2;
            this.comboTextType.Visible = false;
            this.comboTextType.SelectedIndexChanged += new System.EventHandler(this.comboTextType_SelectedIndexChanged);
            // 
            // chkWrap
            // 
            this.chkWrap.Checked = true;
            this.chkWrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWrap.Location = new System.Drawing.Point(8, 160);
            this.chkWrap.Name = "chkWrap";
            this.chkWrap.Size = new System.Drawing.Size(56, 16);
            this.chkWrap.TabIndex = 1;
            this.chkWrap.Text = "Wrap";
            this.chkWrap.CheckedChanged += new System.EventHandler(this.chkWrap_CheckedChanged);
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(8, 8);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(320, 144);
            this.txtText.TabIndex = 0;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // tabColor
            // 
            this.tabColor.Controls.Add(this.chkNoColor4);
            this.tabColor.Controls.Add(this.btnColor4);
            this.tabColor.Controls.Add(this.lblColor4);
            this.tabColor.Controls.Add(this.chkNoColor3);
            this.tabColor.Controls.Add(this.chkNoColor2);
            this.tabColor.Controls.Add(this.chkNoColor1);
            this.tabColor.Controls.Add(this.lblOpacity);
            this.tabColor.Controls.Add(this.trackOpacity);
            this.tabColor.Controls.Add(this.btnColor3);
            this.tabColor.Controls.Add(this.lblColor3);
            this.tabColor.Controls.Add(this.btnColor2);
            this.tabColor.Controls.Add(this.lblColor2);
            this.tabColor.Controls.Add(this.btnColor1);
            this.tabColor.Controls.Add(this.lblColor1);
            this.tabColor.Location = new System.Drawing.Point(4, 22);
            this.tabColor.Name = "tabColor";
            this.tabColor.Size = new System.Drawing.Size(336, 190);
            this.tabColor.TabIndex = 1;
            this.tabColor.Text = "Color";
            // 
            // chkNoColor4
            // 
            this.chkNoColor4.Location = new System.Drawing.Point(176, 120);
            this.chkNoColor4.Name = "chkNoColor4";
            this.chkNoColor4.Size = new System.Drawing.Size(80, 16);
            this.chkNoColor4.TabIndex = 17;
            this.chkNoColor4.Text = "No Color";
            this.chkNoColor4.Visible = false;
            this.chkNoColor4.CheckedChanged += new System.EventHandler(this.chkNoColor4_CheckedChanged);
            // 
            // btnColor4
            // 
            this.btnColor4.Location = new System.Drawing.Point(112, 112);
            this.btnColor4.Name = "btnColor4";
            this.btnColor4.Size = new System.Drawing.Size(24, 24);
            this.btnColor4.TabIndex = 16;
            this.btnColor4.Visible = false;
            this.btnColor4.Click += new System.EventHandler(this.btnColor4_Click);
            // 
            // lblColor4
            // 
            this.lblColor4.Location = new System.Drawing.Point(16, 120);
            this.lblColor4.Name = "lblColor4";
            this.lblColor4.Size = new System.Drawing.Size(96, 16);
            this.lblColor4.TabIndex = 15;
            this.lblColor4.Text = "Color4";
            this.lblColor4.Visible = false;
            // 
            // chkNoColor3
            // 
            this.chkNoColor3.Location = new System.Drawing.Point(176, 88);
            this.chkNoColor3.Name = "chkNoColor3";
            this.chkNoColor3.Size = new System.Drawing.Size(80, 16);
            this.chkNoColor3.TabIndex = 14;
            this.chkNoColor3.Text = "No Color";
            this.chkNoColor3.Visible = false;
            this.chkNoColor3.CheckedChanged += new System.EventHandler(this.chkNoColor3_CheckedChanged);
            // 
            // chkNoColor2
            // 
            this.chkNoColor2.Location = new System.Drawing.Point(176, 56);
            this.chkNoColor2.Name = "chkNoColor2";
            this.chkNoColor2.Size = new System.Drawing.Size(88, 16);
            this.chkNoColor2.TabIndex = 13;
            this.chkNoColor2.Text = "No Color";
            this.chkNoColor2.Visible = false;
            this.chkNoColor2.CheckedChanged += new System.EventHandler(this.chkNoColor2_CheckedChanged);
            // 
            // chkNoColor1
            // 
            this.chkNoColor1.Location = new System.Drawing.Point(176, 24);
            this.chkNoColor1.Name = "chkNoColor1";
            this.chkNoColor1.Size = new System.Drawing.Size(80, 16);
            this.chkNoColor1.TabIndex = 12;
            this.chkNoColor1.Text = "No Color";
            this.chkNoColor1.Visible = false;
            this.chkNoColor1.CheckedChanged += new System.EventHandler(this.chkNoColor1_CheckedChanged);
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new System.Drawing.Point(16, 152);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(96, 32);
            this.lblOpacity.TabIndex = 11;
            this.lblOpacity.Text = "Opacity";
            // 
            // trackOpacity
            // 
            this.trackOpacity.Location = new System.Drawing.Point(112, 144);
            this.trackOpacity.Name = "trackOpacity";
            this.trackOpacity.Size = new System.Drawing.Size(216, 45);
            this.trackOpacity.TabIndex = 10;
            this.trackOpacity.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackOpacity.ValueChanged += new System.EventHandler(this.trackOpacity_ValueChanged);
            // 
            // btnColor3
            // 
            this.btnColor3.Location = new System.Drawing.Point(112, 80);
            this.btnColor3.Name = "btnColor3";
            this.btnColor3.Size = new System.Drawing.Size(24, 24);
            this.btnColor3.TabIndex = 9;
            this.btnColor3.Click += new System.EventHandler(this.btnColor3_Click);
            // 
            // lblColor3
            // 
            this.lblColor3.Location = new System.Drawing.Point(16, 88);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(96, 16);
            this.lblColor3.TabIndex = 8;
            this.lblColor3.Text = "Color3";
            // 
            // btnColor2
            // 
            this.btnColor2.Location = new System.Drawing.Point(112, 48);
            this.btnColor2.Name = "btnColor2";
            this.btnColor2.Size = new System.Drawing.Size(24, 24);
            this.btnColor2.TabIndex = 7;
            this.btnColor2.Click += new System.EventHandler(this.btnColor2_Click);
            // 
            // lblColor2
            // 
            this.lblColor2.Location = new System.Drawing.Point(16, 56);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(96, 16);
            this.lblColor2.TabIndex = 6;
            this.lblColor2.Text = "Color2";
            // 
            // btnColor1
            // 
            this.btnColor1.Location = new System.Drawing.Point(112, 16);
            this.btnColor1.Name = "btnColor1";
            this.btnColor1.Size = new System.Drawing.Size(24, 24);
            this.btnColor1.TabIndex = 5;
            this.btnColor1.Click += new System.EventHandler(this.btnColor1_Click);
            // 
            // lblColor1
            // 
            this.lblColor1.Location = new System.Drawing.Point(16, 24);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(96, 16);
            this.lblColor1.TabIndex = 4;
            this.lblColor1.Text = "Color1";
            // 
            // tabMeasure
            // 
            this.tabMeasure.Controls.Add(this.comboMeasurementUnits);
            this.tabMeasure.Controls.Add(this.lblMeasurementUnits);
            this.tabMeasure.Controls.Add(this.numMeasure2);
            this.tabMeasure.Controls.Add(this.lblMeasure2);
            this.tabMeasure.Controls.Add(this.numMeasure1);
            this.tabMeasure.Controls.Add(this.lblMeasure1);
            this.tabMeasure.Controls.Add(this.numPrecision);
            this.tabMeasure.Controls.Add(this.lblPrecision);
            this.tabMeasure.Location = new System.Drawing.Point(4, 22);
            this.tabMeasure.Name = "tabMeasure";
            this.tabMeasure.Size = new System.Drawing.Size(336, 190);
            this.tabMeasure.TabIndex = 7;
            this.tabMeasure.Text = "Measure";
            // 
            // comboMeasurementUnits
            // 
            this.comboMeasurementUnits.DropDownHeight = 150;
            this.comboMeasurementUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMeasurementUnits.FormattingEnabled = true;
            this.comboMeasurementUnits.IntegralHeight = false;
            this.comboMeasurementUnits.Location = new System.Drawing.Point(121, 118);
            this.comboMeasurementUnits.Name = "comboMeasurementUnits";
            this.comboMeasurementUnits.Size = new System.Drawing.Size(211, 21);
            this.comboMeasurementUnits.TabIndex = 7;
            this.comboMeasurementUnits.SelectedIndexChanged += new System.EventHandler(this.comboMeasurementUnits_SelectedIndexChanged);
            // 
            // lblMeasurementUnits
            // 
            this.lblMeasurementUnits.AutoSize = true;
            this.lblMeasurementUnits.Location = new System.Drawing.Point(16, 123);
            this.lblMeasurementUnits.Name = "lblMeasurementUnits";
            this.lblMeasurementUnits.Size = new System.Drawing.Size(98, 13);
            this.lblMeasurementUnits.TabIndex = 6;
            this.lblMeasurementUnits.Text = "Measurement Units";
            // 
            // numMeasure2
            // 
            this.numMeasure2.Location = new System.Drawing.Point(112, 80);
            this.numMeasure2.Maximum = new System.Decimal(new int[] {
                                                                        500,
                                                                        0,
                                                                        0,
                                                                        0});
            this.numMeasure2.Name = "numMeasure2";
            this.numMeasure2.Size = new System.Drawing.Size(80, 20);
            this.numMeasure2.TabIndex = 5;
            this.numMeasure2.ValueChanged += new System.EventHandler(this.numMeasure2_ValueChanged);
            // 
            // lblMeasure2
            // 
            this.lblMeasure2.Location = new System.Drawing.Point(16, 88);
            this.lblMeasure2.Name = "lblMeasure2";
            this.lblMeasure2.Size = new System.Drawing.Size(96, 16);
            this.lblMeasure2.TabIndex = 4;
            this.lblMeasure2.Text = "Measure2";
            // 
            // numMeasure1
            // 
            this.numMeasure1.Location = new System.Drawing.Point(112, 48);
            this.numMeasure1.Maximum = new System.Decimal(new int[] {
                                                                        500,
                                                                        0,
                                                                        0,
                                                                        0});
            this.numMeasure1.Name = "numMeasure1";
            this.numMeasure1.Size = new System.Drawing.Size(80, 20);
            this.numMeasure1.TabIndex = 3;
            this.numMeasure1.ValueChanged += new System.EventHandler(this.numMeasure1_ValueChanged);
            // 
            // lblMeasure1
            // 
            this.lblMeasure1.Location = new System.Drawing.Point(16, 56);
            this.lblMeasure1.Name = "lblMeasure1";
            this.lblMeasure1.Size = new System.Drawing.Size(96, 16);
            this.lblMeasure1.TabIndex = 2;
            this.lblMeasure1.Text = "Measure1";
            // 
            // numPrecision
            // 
            this.numPrecision.Location = new System.Drawing.Point(112, 16);
            this.numPrecision.Name = "numPrecision";
            this.numPrecision.Size = new System.Drawing.Size(80, 20);
            this.numPrecision.TabIndex = 1;
            this.numPrecision.ValueChanged += new System.EventHandler(this.numPrecision_ValueChanged);
            // 
            // lblPrecision
            // 
            this.lblPrecision.Location = new System.Drawing.Point(16, 24);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(96, 16);
            this.lblPrecision.TabIndex = 0;
            this.lblPrecision.Text = "Precision";
            // 
            // tabPassword
            // 
            this.tabPassword.Controls.Add(this.lblPassword);
            this.tabPassword.Controls.Add(this.txtPassword);
            this.tabPassword.Location = new System.Drawing.Point(4, 22);
            this.tabPassword.Name = "tabPassword";
            this.tabPassword.Size = new System.Drawing.Size(336, 190);
            this.tabPassword.TabIndex = 5;
            this.tabPassword.Text = "Password";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(16, 24);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(96, 16);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(112, 16);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(208, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // tabFile
            // 
            this.tabFile.Controls.Add(this.btnFileAction);
            this.tabFile.Controls.Add(this.btnFileName);
            this.tabFile.Controls.Add(this.lblFileName);
            this.tabFile.Controls.Add(this.txtFileName);
            this.tabFile.Location = new System.Drawing.Point(4, 22);
            this.tabFile.Name = "tabFile";
            this.tabFile.Size = new System.Drawing.Size(336, 190);
            this.tabFile.TabIndex = 3;
            this.tabFile.Text = "File";
            // 
            // btnFileAction
            // 
            this.btnFileAction.Location = new System.Drawing.Point(16, 80);
            this.btnFileAction.Name = "btnFileAction";
            this.btnFileAction.Size = new System.Drawing.Size(64, 24);
            this.btnFileAction.TabIndex = 3;
            this.btnFileAction.Text = "Action";
            this.btnFileAction.Visible = false;
            this.btnFileAction.Click += new System.EventHandler(this.btnFileAction_Click);
            // 
            // btnFileName
            // 
            this.btnFileName.Location = new System.Drawing.Point(296, 48);
            this.btnFileName.Name = "btnFileName";
            this.btnFileName.Size = new System.Drawing.Size(24, 24);
            this.btnFileName.TabIndex = 2;
            this.btnFileName.Text = "...";
            this.btnFileName.Click += new System.EventHandler(this.btnFileName_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(16, 24);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(96, 16);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "File Name";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(16, 48);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(264, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // tabStat
            // 
            this.tabStat.Controls.Add(this.labelStatMeasurementUnit);
            this.tabStat.Controls.Add(this.comboStatMeasurementUnit);
            this.tabStat.Controls.Add(this.txtLength);
            this.tabStat.Controls.Add(this.txtPerimeter);
            this.tabStat.Controls.Add(this.txtBoundsArea);
            this.tabStat.Controls.Add(this.txtBoundsPerimeter);
            this.tabStat.Controls.Add(this.txtArea);
            this.tabStat.Controls.Add(this.labelBoundsArea);
            this.tabStat.Controls.Add(this.labelLength);
            this.tabStat.Controls.Add(this.labelBoundsPerimeter);
            this.tabStat.Controls.Add(this.labelPerimeter);
            this.tabStat.Controls.Add(this.labelArea);
            this.tabStat.Location = new System.Drawing.Point(4, 22);
            this.tabStat.Name = "tabStat";
            this.tabStat.Padding = new System.Windows.Forms.Padding(3);
            this.tabStat.Size = new System.Drawing.Size(336, 190);
            this.tabStat.TabIndex = 10;
            this.tabStat.Text = "Statistics";
            this.tabStat.UseVisualStyleBackColor = true;
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(156, 155);
            this.txtLength.Name = "txtLength";
            this.txtLength.ReadOnly = true;
            this.txtLength.Size = new System.Drawing.Size(143, 20);
            this.txtLength.TabIndex = 1;
            // 
            // txtPerimeter
            // 
            this.txtPerimeter.Location = new System.Drawing.Point(156, 129);
            this.txtPerimeter.Name = "txtPerimeter";
            this.txtPerimeter.ReadOnly = true;
            this.txtPerimeter.Size = new System.Drawing.Size(143, 20);
            this.txtPerimeter.TabIndex = 1;
            // 
            // txtBoundsArea
            // 
            this.txtBoundsArea.Location = new System.Drawing.Point(156, 51);
            this.txtBoundsArea.Name = "txtBoundsArea";
            this.txtBoundsArea.ReadOnly = true;
            this.txtBoundsArea.Size = new System.Drawing.Size(143, 20);
            this.txtBoundsArea.TabIndex = 1;
            // 
            // txtBoundsPerimeter
            // 
            this.txtBoundsPerimeter.Location = new System.Drawing.Point(156, 77);
            this.txtBoundsPerimeter.Name = "txtBoundsPerimeter";
            this.txtBoundsPerimeter.ReadOnly = true;
            this.txtBoundsPerimeter.Size = new System.Drawing.Size(143, 20);
            this.txtBoundsPerimeter.TabIndex = 1;
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(156, 103);
            this.txtArea.Name = "txtArea";
            this.txtArea.ReadOnly = true;
            this.txtArea.Size = new System.Drawing.Size(143, 20);
            this.txtArea.TabIndex = 1;
            // 
            // labelBoundsArea
            // 
            this.labelBoundsArea.AutoSize = true;
            this.labelBoundsArea.Location = new System.Drawing.Point(19, 54);
            this.labelBoundsArea.Name = "labelBoundsArea";
            this.labelBoundsArea.Size = new System.Drawing.Size(100, 13);
            this.labelBoundsArea.TabIndex = 0;
            this.labelBoundsArea.Text = "Bounding box Area:";
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(19, 158);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(43, 13);
            this.labelLength.TabIndex = 0;
            this.labelLength.Text = "Length:";
            // 
            // labelBoundsPerimeter
            // 
            this.labelBoundsPerimeter.AutoSize = true;
            this.labelBoundsPerimeter.Location = new System.Drawing.Point(19, 80);
            this.labelBoundsPerimeter.Name = "labelBoundsPerimeter";
            this.labelBoundsPerimeter.Size = new System.Drawing.Size(122, 13);
            this.labelBoundsPerimeter.TabIndex = 0;
            this.labelBoundsPerimeter.Text = "Bounding box Perimeter:";
            // 
            // labelPerimeter
            // 
            this.labelPerimeter.AutoSize = true;
            this.labelPerimeter.Location = new System.Drawing.Point(19, 132);
            this.labelPerimeter.Name = "labelPerimeter";
            this.labelPerimeter.Size = new System.Drawing.Size(54, 13);
            this.labelPerimeter.TabIndex = 0;
            this.labelPerimeter.Text = "Perimeter:";
            // 
            // labelArea
            // 
            this.labelArea.AutoSize = true;
            this.labelArea.Location = new System.Drawing.Point(19, 106);
            this.labelArea.Name = "labelArea";
            this.labelArea.Size = new System.Drawing.Size(32, 13);
            this.labelArea.TabIndex = 0;
            this.labelArea.Text = "Area:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(288, 232);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            // 
            // comboStatMeasurementUnit
            // 
            this.comboStatMeasurementUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStatMeasurementUnit.FormattingEnabled = true;
            this.comboStatMeasurementUnit.Location = new System.Drawing.Point(156, 24);
            this.comboStatMeasurementUnit.Name = "comboStatMeasurementUnit";
            this.comboStatMeasurementUnit.Size = new System.Drawing.Size(143, 21);
            this.comboStatMeasurementUnit.TabIndex = 2;
            this.comboStatMeasurementUnit.SelectedIndexChanged += new System.EventHandler(this.comboStatMeasurementUnit_SelectedIndexChanged);
            // 
            // labelStatMeasurementUnit
            // 
            this.labelStatMeasurementUnit.AutoSize = true;
            this.labelStatMeasurementUnit.Location = new System.Drawing.Point(19, 27);
            this.labelStatMeasurementUnit.Name = "labelStatMeasurementUnit";
            this.labelStatMeasurementUnit.Size = new System.Drawing.Size(96, 13);
            this.labelStatMeasurementUnit.TabIndex = 3;
            this.labelStatMeasurementUnit.Text = "Measurement Unit:";
            // 
            // ImGearARTPropertyDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(356, 262);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabAttrs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImGearARTPropertyDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ART Mark Properties";
            this.tabAttrs.ResumeLayout(false);
            this.tabFont.ResumeLayout(false);
            this.tabImage.ResumeLayout(false);
            this.tabImage.PerformLayout();
            this.tabPin.ResumeLayout(false);
            this.tabCallout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCalloutWidth)).EndInit();
            this.tabShape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numEndAng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartAng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            this.tabText.ResumeLayout(false);
            this.tabText.PerformLayout();
            this.tabColor.ResumeLayout(false);
            this.tabColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackOpacity)).EndInit();
            this.tabMeasure.ResumeLayout(false);
            this.tabMeasure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrecision)).EndInit();
            this.tabPassword.ResumeLayout(false);
            this.tabPassword.PerformLayout();
            this.tabFile.ResumeLayout(false);
            this.tabFile.PerformLayout();
            this.tabStat.ResumeLayout(false);
            this.tabStat.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initializes the private fields and components
		/// </summary>
		private void InitPrivateMembers()
		{
			// filling the dictionary with measurement units, the abbreviations are the keys
			foreach (ImGearARTMeasurementUnit unit in this.m_MeasurementUnits)
			{
				// Dictionary.Add throws ArgumentException on a duplicate key, so every unit in
				// m_MeasurementUnits must have a distinct Abbreviation.
				this.m_measurementUnitsAbbreviations.Add(unit.Abbreviation, unit);
			}
			
			// Minimum is set before Maximum. Highlight cases later lower Maximum to 1 before they
			// assign Value, because TrackBar throws when Value falls outside Minimum..Maximum.
			trackOpacity.Minimum = 0;
			trackOpacity.Maximum = 255;

			// The position of each entry is its pen-style value: "Solid" is index 0 and "PDF Dash
			// 6" is index 10.
			comboStyle.Items.Add("Solid");
			comboStyle.Items.Add("Dash");
			comboStyle.Items.Add("Dot");
			comboStyle.Items.Add("Dash Dot");
			comboStyle.Items.Add("Dash Dot Dot");
			comboStyle.Items.Add("PDF Dash 1");
			comboStyle.Items.Add("PDF Dash 2");
			comboStyle.Items.Add("PDF Dash 3");
			comboStyle.Items.Add("PDF Dash 4");
			comboStyle.Items.Add("PDF Dash 5");
			comboStyle.Items.Add("PDF Dash 6");

			// Index 0 is Line and index 1 is Triangle; when a text mark has no callout, setup
			// preselects index 1.
			comboCalloutType.Items.Add("Line");
			comboCalloutType.Items.Add("Triangle");

			// Same list and order as comboStyle, because both are cast to ImGearARTPenStyle.
			comboCalloutStyle.Items.Add("Solid");
			comboCalloutStyle.Items.Add("Dash");
			comboCalloutStyle.Items.Add("Dot");
			comboCalloutStyle.Items.Add("Dash Dot");
			comboCalloutStyle.Items.Add("Dash Dot Dot");
			comboCalloutStyle.Items.Add("PDF Dash 1");
			comboCalloutStyle.Items.Add("PDF Dash 2");
			comboCalloutStyle.Items.Add("PDF Dash 3");
			comboCalloutStyle.Items.Add("PDF Dash 4");
			comboCalloutStyle.Items.Add("PDF Dash 5");
			comboCalloutStyle.Items.Add("PDF Dash 6");

			// Head-type order shared by comboStart and comboEnd, matching the
			// ImGearARTLineHeadType values they are cast to.
			comboStart.Items.Add("Pointer");
			comboStart.Items.Add("Solid");
			comboStart.Items.Add("Open");
			comboStart.Items.Add("Pointer Solid");
			comboStart.Items.Add("None");

			comboEnd.Items.Add("Pointer");
			comboEnd.Items.Add("Solid");
			comboEnd.Items.Add("Open");
			comboEnd.Items.Add("Pointer Solid");
			comboEnd.Items.Add("None");

			// Eight orientations in enum order; the handlers add 1 to the index, so "Top Left
			// (Normal)" at index 0 becomes Orientation 1.
			comboImageOrientation.Items.Add("Top Left (Normal)");
			comboImageOrientation.Items.Add("Top Right");
			comboImageOrientation.Items.Add("Bottom Right (Rotated 180)");
			comboImageOrientation.Items.Add("Bottom Left");
			comboImageOrientation.Items.Add("Left Top");
			comboImageOrientation.Items.Add("Right Top (Rotated 90)");
			comboImageOrientation.Items.Add("Right Bottom");
			comboImageOrientation.Items.Add("Left Bottom (Rotated 270)");

			// Fit modes in enum order, so the index is cast without an offset.
			comboImageFitMode.Items.Add("Fit To Device");
			comboImageFitMode.Items.Add("Fit To Width");
			comboImageFitMode.Items.Add("Fit To Height");
			comboImageFitMode.Items.Add("Actual Size");

			// Index 0 must match ImGearARTTextType.TextDirect, which
			// comboTextType_SelectedIndexChanged compares against.
			comboTextType.Items.Add("Direct Text");
			comboTextType.Items.Add("Text From File");

			// Adds the unit objects themselves, so the combo shows each unit's ToString; the ruler
			// setup finds its unit again with FindStringExact on that text.
			comboMeasurementUnits.Items.AddRange(this.m_MeasurementUnits);

			// All eleven tabs are removed so that each case below can add back only the tabs it
			// needs, in its own order; removed tabs stay alive as fields.
			tabAttrs.Controls.Remove(tabFont);
			tabAttrs.Controls.Remove(tabText);
			tabAttrs.Controls.Remove(tabShape);
			tabAttrs.Controls.Remove(tabColor);
			tabAttrs.Controls.Remove(tabFile);
			tabAttrs.Controls.Remove(tabPassword);
			tabAttrs.Controls.Remove(tabImage);
			tabAttrs.Controls.Remove(tabMeasure);
			tabAttrs.Controls.Remove(tabCallout);
			tabAttrs.Controls.Remove(tabPin);
            tabAttrs.Controls.Remove(tabStat);

			// CheckedChanged fires only if this changes the box from its designer value of false,
			// and then it writes the same value back to the mark.
			chkVisible.Checked = this.m_Mark.Visible;

			// Each case retitles the form, adds its tabs, fills and relabels controls and picks a
			// starting tab. Any type without a case, including custom and unknown marks, gets only
			// the Statistics tab added below.
			switch (this.m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_AUDIO:
				ImGearARTAudio audio = (ImGearARTAudio)m_Mark;
				this.Text = "Audio Properties";
				// Audio marks get only the File tab. The file-name box holds the sound path, and
				// the action button plays it.
				tabAttrs.Controls.Add(tabFile);
				// This assignment raises txtFileName_TextChanged, which writes the same path back
				// into FileName and refreshes the view.
				txtFileName.Text = audio.FileName;
				btnFileAction.Text = "Play";
				btnFileAction.Visible = true;
				tabAttrs.SelectedTab = tabFile;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_BUTTON:
				// A button has two color slots, fill and text, plus an opacity slider; the third
				// slot is hidden.
				ImGearARTButton button = (ImGearARTButton)m_Mark;
				this.Text = "Button Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = button.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Fill Color";
				// Color.FromArgb with three components makes an opaque color, so the swatch
				// ignores any alpha in the mark's ImGearRGBQuad.
				btnColor1.BackColor = Color.FromArgb(button.FillColor.Red, 
					button.FillColor.Green, 
					button.FillColor.Blue);
				lblColor2.Text = "Text Color";
				btnColor2.BackColor = Color.FromArgb(button.TextColor.Red, 
					button.TextColor.Green, 
					button.TextColor.Blue);
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				// Opacity must lie in 0..255 for TrackBar; the assignment also raises
				// trackOpacity_ValueChanged, which passes the value back through
				// ARTPropertyDialogPrv.SetMarkOpacity.
				trackOpacity.Value = button.Opacity;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
				ImGearARTImage image = (ImGearARTImage)m_Mark;
				this.Text = "Image Properties";
				// PrepareImageTab must run first, because UpdateImageTab sets SelectedIndex on
				// these combos, and that throws while they are still empty.
				PrepareImageTab();
				UpdateImageTab();
				tabAttrs.Controls.Add(tabFile);
				btnFileAction.Text = "Embed";
				// Embed starts disabled; txtFileName_TextChanged enables it once the file name box
				// is non-empty.
				btnFileAction.Enabled = false;
				btnFileAction.Visible = true;
				// A null FileName shows as an empty box. A non-empty name raises
				// txtFileName_TextChanged, which enables Embed and calls UpdateImageTab again; an
				// empty one raises nothing, since the box is already empty.
				txtFileName.Text = image.FileName == null ? "" : image.FileName;
				tabAttrs.SelectedTab = tabImage;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
				// Embedded images have no file to pick, so only the Image tab is shown.
				ImGearARTImageEmb embImage = (ImGearARTImageEmb)m_Mark;
				this.Text = "Embedded Image Properties";
				PrepareImageTab();
				UpdateImageTab();
				tabAttrs.SelectedTab = tabImage;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
				// Image references show both the Image tab and the File tab; the file-name handler
				// writes the path back and re-reads the Image tab.
				ImGearARTImageRef refImage = (ImGearARTImageRef)m_Mark;
				this.Text = "Image Reference Properties";
				PrepareImageTab();
				UpdateImageTab();
				tabAttrs.Controls.Add(tabFile);
				txtFileName.Text = refImage.FileName;
				tabAttrs.SelectedTab = tabImage;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ENCRYPTION:
				ImGearARTEncryption encryption = (ImGearARTEncryption)m_Mark;
				this.Text = "Encryption Properties";
				tabAttrs.Controls.Add(tabPassword);
				// Raises txtPassword_TextChanged if the password is non-empty, and that writes the
				// same value back.
				txtPassword.Text = encryption.Password;
				tabAttrs.SelectedTab = tabPassword;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOTSPOT:
				// HotSpot marks get only the Color tab, with a single fill color and opacity.
				ImGearARTHotSpot hotSpot = (ImGearARTHotSpot)m_Mark;
				this.Text = "HotSpot Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(hotSpot.FillColor.Red, 
					hotSpot.FillColor.Green, 
					hotSpot.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = hotSpot.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				// Rectangle, ellipse, polygon, rich-text and text marks follow the same
				// bordered-shape pattern: the Shape tab edits Border style and width, slot 1 is
				// the border color, slot 2 the fill, and "No" boxes stand for null parts.
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE: 
				ImGearARTRectangle rectangle = (ImGearARTRectangle)m_Mark;
				this.Text = "Rectangle Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Border Style";
				lblWidth.Text = "Border Width";
				if (rectangle.Border != null)
				{
					// The pen style becomes the combo index, and comboStyle_SelectedIndexChanged
					// immediately writes it back to Border.Style.
					comboStyle.SelectedIndex = (int)rectangle.Border.Style;
					numWidth.Value = rectangle.Border.Width;
				}
				else
				{
					// With no border there is no style to show, so index 0 is a placeholder.
					// chkNoBorder_CheckedChanged later uses it, with numWidth, if a border is
					// created.
					comboStyle.SelectedIndex = 0;
					lblStyle.Enabled = false;
					lblWidth.Enabled = false;
					comboStyle.Enabled = false;
					numWidth.Enabled = false;
					// This raises chkNoBorder_CheckedChanged. Its Border is already null, and it
					// also checks and disables chkNoColor1, so the border-color slot is disabled
					// too.
					chkNoBorder.Checked = true;
				}
				chkNoBorder.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Border Color";
				// The border-color slot is disabled when there is no border or the border has no
				// color; either way chkNoColor1 ends up checked.
				if (rectangle.Border == null || rectangle.Border.Color == null)
				{
					lblColor1.Enabled = false;
					btnColor1.Enabled = false;
					chkNoColor1.Checked = true;
				}
				else
				{
					btnColor1.BackColor = Color.FromArgb(rectangle.Border.Color.Red, 
						rectangle.Border.Color.Green, 
						rectangle.Border.Color.Blue);
				}
				chkNoColor1.Visible = true;
				lblColor2.Text = "Fill Color";
				// A null FillColor is shown as a checked "No Color" box rather than a swatch.
				if (rectangle.FillColor == null)
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
					chkNoColor2.Checked = true;
				}
				else
				{
					btnColor2.BackColor = Color.FromArgb(rectangle.FillColor.Red, 
						rectangle.FillColor.Green, 
						rectangle.FillColor.Blue);
				}
				chkNoColor2.Visible = true;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				// Opacity is in 0..255 for these marks; the TrackBar throws otherwise.
				trackOpacity.Value = rectangle.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FILLED_RECTANGLE: 
				// Filled rectangles have no opacity; the slider is reused as a two-position
				// Highlight switch.
				ImGearARTFilledRectangle filledRectangle = (ImGearARTFilledRectangle)m_Mark;
				this.Text = "Filled Rectangle Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(filledRectangle.FillColor.Red, 
					filledRectangle.FillColor.Green, 
					filledRectangle.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				// Maximum is lowered before Value is set. Highlight true maps to 0 and false to 1;
				// for example, a highlighted mark puts the slider at its left end.
				trackOpacity.Maximum = 1;
				trackOpacity.Value = filledRectangle.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_RECTANGLE: 
				// Hollow shapes keep their width in BorderWidth and have no pen style, so the
				// style label and combo are hidden.
				ImGearARTHollowRectangle hollowRectangle = (ImGearARTHollowRectangle)m_Mark;
				this.Text = "Hollow Rectangle Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = hollowRectangle.BorderWidth;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(hollowRectangle.BorderColor.Red, 
					hollowRectangle.BorderColor.Green, 
					hollowRectangle.BorderColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = hollowRectangle.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HIGHLIGHTER: 
				// Highlighter and redaction marks show only one fill color, with the opacity
				// controls hidden.
				ImGearARTHighlighter highlighter = (ImGearARTHighlighter)m_Mark;
				this.Text = "Highlighter Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(highlighter.FillColor.Red, 
					highlighter.FillColor.Green, 
					highlighter.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_REDACTION: 
				ImGearARTRedaction redaction = (ImGearARTRedaction)m_Mark;
				this.Text = "Redaction Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(redaction.FillColor.Red, 
					redaction.FillColor.Green, 
					redaction.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE: 
				// Same bordered-shape layout as the rectangle case.
				ImGearARTEllipse ellipse = (ImGearARTEllipse)m_Mark;
				this.Text = "Ellipse Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Border Style";
				lblWidth.Text = "Border Width";
				if (ellipse.Border != null)
				{
					comboStyle.SelectedIndex = (int)ellipse.Border.Style;
					numWidth.Value = ellipse.Border.Width;
				}
				else
				{
					comboStyle.SelectedIndex = 0;
					lblStyle.Enabled = false;
					lblWidth.Enabled = false;
					comboStyle.Enabled = false;
					numWidth.Enabled = false;
					chkNoBorder.Checked = true;
				}
				chkNoBorder.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Border Color";
				if (ellipse.Border == null || ellipse.Border.Color == null)
				{
					lblColor1.Enabled = false;
					btnColor1.Enabled = false;
					chkNoColor1.Checked = true;
				}
				else
				{
					btnColor1.BackColor = Color.FromArgb(ellipse.Border.Color.Red, 
						ellipse.Border.Color.Green, 
						ellipse.Border.Color.Blue);
				}
				chkNoColor1.Visible = true;
				lblColor2.Text = "Fill Color";
				if (ellipse.FillColor == null)
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
					chkNoColor2.Checked = true;
				}
				else
				{
					btnColor2.BackColor = Color.FromArgb(ellipse.FillColor.Red, 
						ellipse.FillColor.Green, 
						ellipse.FillColor.Blue);
				}
				chkNoColor2.Visible = true;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = ellipse.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FILLED_ELLIPSE: 
				// Same Highlight-as-slider layout as the filled rectangle.
				ImGearARTFilledEllipse filledEllipse = (ImGearARTFilledEllipse)m_Mark;
				this.Text = "Filled Ellipse Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(filledEllipse.FillColor.Red, 
					filledEllipse.FillColor.Green, 
					filledEllipse.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = filledEllipse.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_ELLIPSE:
				// Same layout as the hollow rectangle.
				ImGearARTHollowEllipse hollowEllipse = (ImGearARTHollowEllipse)m_Mark;
				this.Text = "Hollow Ellipse Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = hollowEllipse.BorderWidth;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(hollowEllipse.BorderColor.Red, 
					hollowEllipse.BorderColor.Green, 
					hollowEllipse.BorderColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = hollowEllipse.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE: 
				// Lines show every head control that the designer hid: start and end head type,
				// length (0..10000) and angle (0..180), each fed back to the mark through its own
				// handler.
				ImGearARTLine line = (ImGearARTLine)m_Mark;
				this.Text = "Line Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Style";
				// The cast to int gives the combo index, so line styles must map to indices 0..10.
				comboStyle.SelectedIndex = (int)line.Style;
				lblWidth.Text = "Width";
				numWidth.Value = line.Width;
				lblStart.Visible = true;
				comboStart.Visible = true;
				comboStart.SelectedIndex = (int)line.StartHeadType;
				numStartLen.Visible = true;
				numStartLen.Value = line.StartHeadLength;
				numStartAng.Visible = true;
				numStartAng.Value = line.StartHeadAngle;
				lblEnd.Visible = true;
				comboEnd.Visible = true;
				comboEnd.SelectedIndex = (int)line.EndHeadType;
				numEndLen.Visible = true;
				numEndLen.Value = line.EndHeadLength;
				numEndAng.Visible = true;
				numEndAng.Value = line.EndHeadAngle;
				lblStartLen.Visible = true;
				lblStartAngle.Visible = true;
				lblEndLen.Visible = true;
				lblEndAng.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(line.Color.Red, 
					line.Color.Green, 
					line.Color.Blue);
				// Slot 2 is the head fill color. When it is null, the slot is disabled with no "No
				// Color" box, so this dialog cannot restore it for lines.
				lblColor2.Text = "Head Fill Color";
				if (line.HeadFillColor != null)
					btnColor2.BackColor = Color.FromArgb(line.HeadFillColor.Red, 
						line.HeadFillColor.Green, 
						line.HeadFillColor.Blue);
				else
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
				}
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = line.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ARROW: 
				// Arrows have a single head, edited through the start controls; comboEnd and its
				// boxes stay hidden, and the Highlight flag uses the two-position slider.
				ImGearARTArrow arrow = (ImGearARTArrow)m_Mark;
				this.Text = "Arrow Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = arrow.Width;
				lblStart.Visible = true;
				comboStart.Visible = true;
				comboStart.SelectedIndex = (int)arrow.HeadType;
				numStartLen.Visible = true;
				numStartLen.Value = arrow.HeadLength;
				numStartAng.Visible = true;
				numStartAng.Value = arrow.HeadAngle;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(arrow.Color.Red, 
					arrow.Color.Green, 
					arrow.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = arrow.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE: 
				// Polylines match the line case and also show chkClosed for IsClosed.
				ImGearARTPolyline polyline = (ImGearARTPolyline)m_Mark;
				this.Text = "Polyline Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Style";
				comboStyle.SelectedIndex = (int)polyline.Style;
				lblWidth.Text = "Width";
				numWidth.Value = polyline.Width;
				// chkClosed sits where chkNoBorder would, which is free because polylines have no
				// border box.
				chkClosed.Visible = true;
				chkClosed.Checked = polyline.IsClosed;
				lblStart.Visible = true;
				comboStart.Visible = true;
				comboStart.SelectedIndex = (int)polyline.StartHeadType;
				numStartLen.Visible = true;
				numStartLen.Value = polyline.StartHeadLength;
				numStartAng.Visible = true;
				numStartAng.Value = polyline.StartHeadAngle;
				lblEnd.Visible = true;
				comboEnd.Visible = true;
				comboEnd.SelectedIndex = (int)polyline.EndHeadType;
				numEndLen.Visible = true;
				numEndLen.Value = polyline.EndHeadLength;
				numEndAng.Visible = true;
				numEndAng.Value = polyline.EndHeadAngle;
				lblStartLen.Visible = true;
				lblStartAngle.Visible = true;
				lblEndLen.Visible = true;
				lblEndAng.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(polyline.Color.Red, 
					polyline.Color.Green, 
					polyline.Color.Blue);
				lblColor2.Text = "Head Fill Color";
				if (polyline.HeadFillColor != null)
					btnColor2.BackColor = Color.FromArgb(polyline.HeadFillColor.Red, 
						polyline.HeadFillColor.Green, 
						polyline.HeadFillColor.Blue);
				else
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
				}
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = polyline.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FREE_LINE: 
				// Freehand lines have width, closed state, one color and Highlight, but no pen
				// style or heads.
				ImGearARTFreeLine freeLine = (ImGearARTFreeLine)m_Mark;
				this.Text = "Freehand Line Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = freeLine.Width;
				chkClosed.Visible = true;
				chkClosed.Checked = freeLine.IsClosed;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(freeLine.Color.Red, 
					freeLine.Color.Green, 
					freeLine.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = freeLine.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON: 
				// Same bordered-shape layout as the rectangle case.
				ImGearARTPolygon polygon = (ImGearARTPolygon)m_Mark;
				this.Text = "Polygon Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Border Style";
				lblWidth.Text = "Border Width";
				if (polygon.Border != null)
				{
					comboStyle.SelectedIndex = (int)polygon.Border.Style;
					numWidth.Value = polygon.Border.Width;
				}
				else
				{
					comboStyle.SelectedIndex = 0;
					lblStyle.Enabled = false;
					lblWidth.Enabled = false;
					comboStyle.Enabled = false;
					numWidth.Enabled = false;
					chkNoBorder.Checked = true;
				}
				chkNoBorder.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Border Color";
				if (polygon.Border == null || polygon.Border.Color == null)
				{
					lblColor1.Enabled = false;
					btnColor1.Enabled = false;
					chkNoColor1.Checked = true;
				}
				else
				{
					btnColor1.BackColor = Color.FromArgb(polygon.Border.Color.Red, 
						polygon.Border.Color.Green, 
						polygon.Border.Color.Blue);
				}
				chkNoColor1.Visible = true;
				lblColor2.Text = "Fill Color";
				if (polygon.FillColor == null)
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
					chkNoColor2.Checked = true;
				}
				else
				{
					btnColor2.BackColor = Color.FromArgb(polygon.FillColor.Red, 
						polygon.FillColor.Green, 
						polygon.FillColor.Blue);
				}
				chkNoColor2.Visible = true;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = polygon.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FILLED_POLYGON: 
				// Same Highlight-as-slider layout as the filled rectangle.
				ImGearARTFilledPolygon filledPolygon = (ImGearARTFilledPolygon)m_Mark;
				this.Text = "Filled Polygon Properties";
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(filledPolygon.FillColor.Red, 
					filledPolygon.FillColor.Green, 
					filledPolygon.FillColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = filledPolygon.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_POLYGON:
				// Same layout as the hollow rectangle.
				ImGearARTHollowPolygon hollowPolygon = (ImGearARTHollowPolygon)m_Mark;
				this.Text = "Hollow Polygon Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = hollowPolygon.BorderWidth;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(hollowPolygon.BorderColor.Red, 
					hollowPolygon.BorderColor.Green, 
					hollowPolygon.BorderColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Maximum = 1;
				trackOpacity.Value = hollowPolygon.Highlight ? 0 : 1;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT: 
				// Rich text shows its RTF source read-only on a tab renamed "RTF", plus the
				// bordered-shape tabs, and opens on that tab.
				ImGearARTRichText richText = (ImGearARTRichText)m_Mark;
				this.Text = "Rich-Text Properties";
				tabAttrs.Controls.Add(tabText);
				tabText.Text = "RTF";
				txtText.Text = richText.Rtf;
				// ReadOnly is set after Text, so the RTF is still written back once through
				// txtText_TextChanged.
				txtText.ReadOnly = true;
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Border Style";
				lblWidth.Text = "Border Width";
				if (richText.Border != null)
				{
					comboStyle.SelectedIndex = (int)richText.Border.Style;
					numWidth.Value = richText.Border.Width;
				}
				else
				{
					comboStyle.SelectedIndex = 0;
					lblStyle.Enabled = false;
					lblWidth.Enabled = false;
					comboStyle.Enabled = false;
					numWidth.Enabled = false;
					chkNoBorder.Checked = true;
				}
				chkNoBorder.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Border Color";
				if (richText.Border == null || richText.Border.Color == null)
				{
					lblColor1.Enabled = false;
					btnColor1.Enabled = false;
					chkNoColor1.Checked = true;
				}
				else
				{
					btnColor1.BackColor = Color.FromArgb(richText.Border.Color.Red, 
						richText.Border.Color.Green, 
						richText.Border.Color.Blue);
				}
				chkNoColor1.Visible = true;
				lblColor2.Text = "Fill Color";
				if (richText.FillColor == null)
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
					chkNoColor2.Checked = true;
				}
				else
				{
					btnColor2.BackColor = Color.FromArgb(richText.FillColor.Red, 
						richText.FillColor.Green, 
						richText.FillColor.Blue);
				}
				chkNoColor2.Visible = true;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = richText.Opacity;
				tabAttrs.SelectedTab = tabText;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT: 
				// Text marks use the most tabs: Font, Text, Shape, Color, Pin, a Layout tab made
				// from the Image tab, Callout and, for the file type, File.
				ImGearARTText text = (ImGearARTText)m_Mark;
				this.Text = "Text Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = text.Text;
				// This raises comboTextType_SelectedIndexChanged when the index changes from -1.
				// That handler adds or removes the File tab and selects a tab, but the final
				// SelectedTab below wins.
				comboTextType.SelectedIndex = (int)text.TextType;
				comboTextType.Visible = true;
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Border Style";
				lblWidth.Text = "Border Width";
				// Shading is offered only for text marks; it is read from the mark only when a
				// border exists.
				chkShading.Visible = true;
				if (text.Border != null)
				{
					comboStyle.SelectedIndex = (int)text.Border.Style;
					numWidth.Value = text.Border.Width;
					chkShading.Checked = text.BorderShading;
				}
				else
				{
					comboStyle.SelectedIndex = 0;
					lblStyle.Enabled = false;
					lblWidth.Enabled = false;
					comboStyle.Enabled = false;
					numWidth.Enabled = false;
					chkNoBorder.Checked = true;
				}
				chkNoBorder.Visible = true;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Border Color";
				if (text.Border == null || text.Border.Color == null)
				{
					lblColor1.Enabled = false;
					btnColor1.Enabled = false;
					chkNoColor1.Checked = true;
				}
				else
				{
					btnColor1.BackColor = Color.FromArgb(text.Border.Color.Red, 
						text.Border.Color.Green, 
						text.Border.Color.Blue);
				}
				chkNoColor1.Visible = true;
				lblColor2.Text = "Fill Color";
				if (text.FillColor == null)
				{
					lblColor2.Enabled = false;
					btnColor2.Enabled = false;
					chkNoColor2.Checked = true;
				}
				else
				{
					btnColor2.BackColor = Color.FromArgb(text.FillColor.Red, 
						text.FillColor.Green, 
						text.FillColor.Blue);
				}
				chkNoColor2.Visible = true;
				// Slot 3 is used only here, for the text color, with its own "No Color" box.
				lblColor3.Text = "Text Color";
				if (text.TextColor == null)
				{
					lblColor3.Enabled = false;
					btnColor3.Enabled = false;
					chkNoColor3.Checked = true;
				}
				else
				{
					btnColor3.BackColor = Color.FromArgb(text.TextColor.Red, 
						text.TextColor.Green, 
						text.TextColor.Blue);
				}
				chkNoColor3.Visible = true;
				// Slot 4 is shown only for text marks and holds the pin color.
				lblColor4.Text = "Pin Color";
				lblColor4.Visible = true;
				btnColor4.Visible = true;
				if (text.Pin == null || text.Pin.Color == null)
				{
					lblColor4.Enabled = false;
					btnColor4.Enabled = false;
					chkNoColor4.Checked = true;
					// The box stays enabled here, but if Pin is null the chkNoPin assignment below
					// checks and disables it again.
					chkNoColor4.Enabled = true;
				}
				else
				{
					btnColor4.BackColor = Color.FromArgb(text.Pin.Color.Red,
						text.Pin.Color.Green,
						text.Pin.Color.Blue);
				}
				chkNoColor4.Visible = true;
				trackOpacity.Value = text.Opacity;

				tabAttrs.Controls.Add(tabPin);
				// Cleared before filling, so the list always holds exactly these four alignments
				// in ImGearARTPinAlignment order.
				comboPinAlign.Items.Clear();
				comboPinAlign.Items.Add("Left Top");
				comboPinAlign.Items.Add("Left Bottom");
				comboPinAlign.Items.Add("Right Top");
				comboPinAlign.Items.Add("Right Bottom");
				chkNoPin.Visible = true;
				if (text.Pin != null)
				{
					comboPinAlign.SelectedIndex = (int)text.Pin.Alignment;
				}
				else
				{
					// With no pin, index 0 is a placeholder that chkNoPin_CheckedChanged will use
					// if a pin is created. Checking chkNoPin runs that handler, which also checks
					// and disables chkNoColor4.
					comboPinAlign.SelectedIndex = 0;
					lblPinAlign.Enabled = false;
					comboPinAlign.Enabled = false;
					chkNoPin.Checked = true;
				}
				chkNoPin.Visible = true;

				// The Image tab doubles as a text layout tab: UpdateImageTab fills the alignment
				// and orientation combos and, for direct text, hides the fit and aspect controls
				// and renames the tab "Layout".
				PrepareImageTab();
				UpdateImageTab();

				// The callout controls mirror the mark's Callout, its Line and the line's Color,
				// from outer to inner; each missing level is shown as a checked "No" box.
				tabAttrs.Controls.Add(tabCallout);
				if (text.Callout != null)
				{
					comboCalloutType.SelectedIndex = (int)text.Callout.Type;
					if (text.Callout.Line != null)
					{
						comboCalloutStyle.SelectedIndex = (int)text.Callout.Line.Style;
						numCalloutWidth.Value = text.Callout.Line.Width;

						// The box is already unchecked by default, so this raises no event and
						// simply states that line attributes exist.
						chkNoCalloutAttrs.Checked = false;
						// A line without a color is shown by checking chkNoCalloutColor, whose
						// handler paints the swatch with the form color and disables it.
						if (text.Callout.Line.Color != null)
						{
							btnCalloutColor.BackColor = Color.FromArgb(text.Callout.Line.Color.Red,
								text.Callout.Line.Color.Green,
								text.Callout.Line.Color.Blue);
						}
						else
							chkNoCalloutColor.Checked = true;
					}
					else
					{
						// Checking the attributes box runs its handler, which also checks
						// chkNoCalloutColor and disables the style, width and color controls.
						comboCalloutStyle.SelectedIndex = 0;
						chkNoCalloutAttrs.Checked = true;
					}
				}
				else
				{
					// Index 1 (Triangle) is the callout type used if the user later unchecks No
					// Callout. Checking chkNoCallout runs its handler, which forces No Attrs on
					// and disables the type controls.
					comboCalloutType.SelectedIndex = 1;
					comboCalloutStyle.SelectedIndex = 0;
					chkNoCallout.Checked = true;
				}

				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT: 
				// Callout text gets Font, Text and a single text-color slot with no opacity, plus
				// the same Callout tab logic as text marks.
				ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
				this.Text = "Callout Text Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = textCallout.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Text Color";
				btnColor1.BackColor = Color.FromArgb(textCallout.TextColor.Red, 
					textCallout.TextColor.Green, 
					textCallout.TextColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;

				tabAttrs.Controls.Add(tabCallout);
				if (textCallout.Callout != null)
				{
					comboCalloutType.SelectedIndex = (int)textCallout.Callout.Type;
					if (textCallout.Callout.Line != null)
					{
						comboCalloutStyle.SelectedIndex = (int)textCallout.Callout.Line.Style;
						numCalloutWidth.Value = textCallout.Callout.Line.Width;

						chkNoCalloutAttrs.Checked = false;
						if (textCallout.Callout.Line.Color != null)
						{
							btnCalloutColor.BackColor = Color.FromArgb(textCallout.Callout.Line.Color.Red,
								textCallout.Callout.Line.Color.Green,
								textCallout.Callout.Line.Color.Blue);
						}
						else
							chkNoCalloutColor.Checked = true;
					}
					else
					{
						comboCalloutStyle.SelectedIndex = 0;
						chkNoCalloutAttrs.Checked = true;
					}
				}
				else
				{
					comboCalloutType.SelectedIndex = 1;
					comboCalloutStyle.SelectedIndex = 0;
					chkNoCallout.Checked = true;
				}

				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ATTACH_A_NOTE: 
				// Notes have a fill color and a text color but no opacity.
				ImGearARTNote note = (ImGearARTNote)m_Mark;
				this.Text = "Attach-A-Note Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = note.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Fill Color";
				btnColor1.BackColor = Color.FromArgb(note.FillColor.Red, 
					note.FillColor.Green, 
					note.FillColor.Blue);
				lblColor2.Text = "Text Color";
				btnColor2.BackColor = Color.FromArgb(note.TextColor.Red, 
					note.TextColor.Green, 
					note.TextColor.Blue);
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE: 
				// Text from file has no Text tab; its Text property is edited as a file name on
				// the File tab.
				ImGearARTTextFromFile textFromFile = (ImGearARTTextFromFile)m_Mark;
				this.Text = "Text From File Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Text Color";
				btnColor1.BackColor = Color.FromArgb(textFromFile.TextColor.Red, 
					textFromFile.TextColor.Green, 
					textFromFile.TextColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.Controls.Add(tabFile);
				// Raises txtFileName_TextChanged, which writes the same value back into Text.
				txtFileName.Text = textFromFile.Text;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_STAMP: 
				// Text stamps and typed text share the Font, Text and single text-color layout
				// without opacity.
				ImGearARTTextStamp textStamp = (ImGearARTTextStamp)m_Mark;
				this.Text = "Text Stamp Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = textStamp.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Text Color";
				btnColor1.BackColor = Color.FromArgb(textStamp.TextColor.Red, 
					textStamp.TextColor.Green, 
					textStamp.TextColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TYPEDTEXT: 
				ImGearARTTypedText typedText = (ImGearARTTypedText)m_Mark;
				this.Text = "Typed Text Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = typedText.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Text Color";
				btnColor1.BackColor = Color.FromArgb(typedText.TextColor.Red, 
					typedText.TextColor.Green, 
					typedText.TextColor.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PIN_UP_TEXT: 
				// Pin-up text uses slot 2 for its PinColor.
				ImGearARTPinUpText pinUpText = (ImGearARTPinUpText)m_Mark;
				this.Text = "Pin-Up Text Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabText);
				txtText.Text = pinUpText.Text;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Text Color";
				btnColor1.BackColor = Color.FromArgb(pinUpText.TextColor.Red, 
					pinUpText.TextColor.Green, 
					pinUpText.TextColor.Blue);
				lblColor2.Text = "Pin Color";
				btnColor2.BackColor = Color.FromArgb(pinUpText.PinColor.Red, 
					pinUpText.PinColor.Green, 
					pinUpText.PinColor.Blue);
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				lblOpacity.Visible = false;
				trackOpacity.Visible = false;
				tabAttrs.SelectedTab = tabFont;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER: 
				// Rulers keep the designer labels "Style" and "Width" and add the Measure tab for
				// precision, end-line lengths and the unit.
				ImGearARTRuler ruler = (ImGearARTRuler)m_Mark;
				this.Text = "Ruler Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabShape);
				comboStyle.SelectedIndex = (int)ruler.Style;
				numWidth.Value = ruler.Width;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(ruler.Color.Red, 
					ruler.Color.Green, 
					ruler.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = ruler.Opacity;
				tabAttrs.Controls.Add(tabMeasure);
				numPrecision.Value = ruler.Precision;
				lblMeasure1.Text = "Start Line Length";
				// Both line lengths must lie in 0..500, the range set for these boxes in the
				// designer.
				numMeasure1.Value = ruler.StartLineLength;
				lblMeasure2.Text = "End Line Length";
				numMeasure2.Value = ruler.EndLineLength;
				// The Label holds "%d " followed by the unit abbreviation, so removing the prefix
				// leaves the key. A label without that prefix is used whole and usually ends in
				// the Inch fallback below.
				string unitAbbreviation = ruler.Label.Replace("%d ", "");
				ImGearARTMeasurementUnit rulerUnit; 
				try
				{
					// The indexer throws KeyNotFoundException for an unknown key, and the catch
					// turns that into the default unit.
					rulerUnit = this.m_measurementUnitsAbbreviations[unitAbbreviation];
				}
				catch (KeyNotFoundException)
				{
					// assign default unit in case the key was not found
					rulerUnit = ImGearARTMeasurementUnit.Inch;
				}
				// FindStringExact matches the unit's ToString against the items' display text and
				// returns -1 on no match, which leaves nothing selected. A match raises
				// comboMeasurementUnits_SelectedIndexChanged, which recomputes the aspect fields
				// and rewrites Label.
				comboMeasurementUnits.SelectedIndex = 
					comboMeasurementUnits.FindStringExact(rulerUnit.ToString());
				tabAttrs.SelectedTab = tabMeasure;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER: 
				// Same as the ruler case, for polyline rulers.
				ImGearARTPolyRuler polyRuler = (ImGearARTPolyRuler)m_Mark;
				this.Text = "Polyline Ruler Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabShape);
				comboStyle.SelectedIndex = (int)polyRuler.Style;
				numWidth.Value = polyRuler.Width;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(polyRuler.Color.Red, 
					polyRuler.Color.Green, 
					polyRuler.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = polyRuler.Opacity;
				tabAttrs.Controls.Add(tabMeasure);
				numPrecision.Value = polyRuler.Precision;
				lblMeasure1.Text = "Start Line Length";
				numMeasure1.Value = polyRuler.StartLineLength;
				lblMeasure2.Text = "End Line Length";
				numMeasure2.Value = polyRuler.EndLineLength;
				// unitAbbreviation and rulerUnit come from the ruler section; every switch section
				// shares one scope, and both are assigned again here before use.
				unitAbbreviation = polyRuler.Label.Replace("%d ", "");
				try
				{
					rulerUnit = this.m_measurementUnitsAbbreviations[unitAbbreviation];
				}
				catch (KeyNotFoundException)
				{
					// assign default unit in case the key was not found
					rulerUnit = ImGearARTMeasurementUnit.Inch;
				}
				comboMeasurementUnits.SelectedIndex = 
					comboMeasurementUnits.FindStringExact(rulerUnit.ToString());
				tabAttrs.SelectedTab = tabMeasure;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR: 
				// Protractors use the Measure tab only for precision and arc radius; the second
				// measure and the unit controls are hidden, so no label unit is parsed.
				ImGearARTProtractor protractor = (ImGearARTProtractor)m_Mark;
				this.Text = "Protractor Properties";
				tabAttrs.Controls.Add(tabFont);
				tabAttrs.Controls.Add(tabShape);
				comboStyle.SelectedIndex = (int)protractor.Style;
				numWidth.Value = protractor.Width;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(protractor.Color.Red, 
					protractor.Color.Green, 
					protractor.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = protractor.Opacity;
				tabAttrs.Controls.Add(tabMeasure);
				numPrecision.Value = protractor.Precision;
				lblMeasure1.Text = "Arc Radius";
				numMeasure1.Value = protractor.ArcRadius;
				lblMeasure2.Visible = false;
				numMeasure2.Visible = false;
				lblMeasurementUnits.Visible = false;
				comboMeasurementUnits.Visible = false;
				tabAttrs.SelectedTab = tabMeasure;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POINT: 
				// Points have a width, one color and opacity, but no pen style.
				ImGearARTPoint point = (ImGearARTPoint)m_Mark;
				this.Text = "Point Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Visible = false;
				comboStyle.Visible = false;
				lblWidth.Text = "Width";
				numWidth.Value = point.Width;
				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(point.Color.Red, 
					point.Color.Green, 
					point.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = point.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_CURVE: 
				// Curves reuse the start-head controls for Tension.
				ImGearARTCurve curve = (ImGearARTCurve)m_Mark;
				this.Text = "Curve Properties";
				tabAttrs.Controls.Add(tabShape);
				lblStyle.Text = "Style";
				comboStyle.SelectedIndex = (int)curve.Style;
				lblWidth.Text = "Width";
				numWidth.Value = curve.Width;
				lblStart.Text = "Tension";

				lblStart.Visible = true;
				// comboStart stays hidden, so the length box is moved into its place at (112, 80)
				// next to the "Tension" label.
				numStartLen.Location = comboStart.Location;
				numStartLen.Visible = true;
				// The tension is shown times 100 in a whole-number box; for example 0.35 becomes
				// 35, and numStartLen_ValueChanged divides by 100 on the way back.
				numStartLen.Value = (decimal)curve.Tension * 100;

				tabAttrs.Controls.Add(tabColor);
				lblColor1.Text = "Color";
				btnColor1.BackColor = Color.FromArgb(curve.Color.Red, 
					curve.Color.Green, 
					curve.Color.Blue);
				lblColor2.Visible = false;
				btnColor2.Visible = false;
				lblColor3.Visible = false;
				btnColor3.Visible = false;
				trackOpacity.Value = curve.Opacity;
				tabAttrs.SelectedTab = tabShape;
				break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_CUSTOM: 
					// Custom and unknown marks get no type-specific tabs.
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_UNKNOWN: 
					break;
			}
			// the statistics tab is always shown
			tabAttrs.Controls.Add(this.tabStat);
			// recalculate everything
			tabStat_Recalculate();
		}

		/// <summary>
		/// Wired only to the Pin tab, which only text marks receive, so the cast to ImGearARTText
		/// holds. Without a pin, only the combo changes, and chkNoPin_CheckedChanged uses that
		/// index when it creates one.
		/// </summary>
		private void comboPinAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (((ImGearARTText)m_Mark).Pin != null)
				((ImGearARTText)m_Mark).Pin.Alignment = (ImGearARTPinAlignment)comboPinAlign.SelectedIndex;
			UpdateView();
		}

		#region Form Controls
		#region Color
		private void btnColor1_Click(object sender, System.EventArgs e)
		{
			// The picker opens on the slot's current swatch; a canceled dialog changes neither the
			// swatch nor the mark.
			dlgColor.Color = btnColor1.BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				btnColor1.BackColor = dlgColor.Color;
				// Slot 1 has a different meaning for each mark type, so the helper takes the whole
				// mark and the picked color.
				ARTPropertyDialogPrv.SetMarkColor1(m_Mark, dlgColor.Color);
				UpdateView();
			}
		}

		private void btnColor2_Click(object sender, System.EventArgs e)
		{
			// Same flow as slot 1, for slot 2.
			dlgColor.Color = btnColor2.BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				btnColor2.BackColor = dlgColor.Color;
				ARTPropertyDialogPrv.SetMarkColor2(m_Mark, dlgColor.Color);
				UpdateView();
			}
		}

		private void btnColor3_Click(object sender, System.EventArgs e)
		{
			// Same flow as slot 1, for slot 3.
			dlgColor.Color = btnColor3.BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				btnColor3.BackColor = dlgColor.Color;
				ARTPropertyDialogPrv.SetMarkColor3(m_Mark, dlgColor.Color);
				UpdateView();
			}
		}

		private void btnColor4_Click(object sender, System.EventArgs e)
		{
			// Same flow as slot 1, for the pin-color slot 4.
			dlgColor.Color = btnColor4.BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				btnColor4.BackColor = dlgColor.Color;
				ARTPropertyDialogPrv.SetMarkColor4(m_Mark, dlgColor.Color);
				UpdateView();
			}
		}

		private void btnCalloutColor_Click(object sender, System.EventArgs e)
		{
			// Same flow as the slot buttons, for the callout line color.
			dlgColor.Color = btnCalloutColor.BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
			{
				btnCalloutColor.BackColor = dlgColor.Color;
				ARTPropertyDialogPrv.SetMarkCalloutColor(m_Mark, dlgColor.Color);
				UpdateView();
			}
		}

		/// <summary>
		/// Also fires when setup assigns Value, so the mark's own opacity or Highlight state is
		/// passed back through the helper during construction.
		/// </summary>
		private void trackOpacity_ValueChanged(object sender, System.EventArgs e)
		{
			ARTPropertyDialogPrv.SetMarkOpacity(m_Mark, trackOpacity.Value);
			UpdateView();
		}
		#endregion

		#region Border
		private void comboStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Marks with a Border change Border.Style only when the border exists; otherwise the
			// index stays in the combo until chkNoBorder_CheckedChanged builds a new border from
			// it. The other cases write the mark's own Style.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE:
					if (((ImGearARTRectangle)m_Mark).Border != null)
					{
						((ImGearARTRectangle)m_Mark).Border.Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE:
					if (((ImGearARTEllipse)m_Mark).Border != null)
						((ImGearARTEllipse)m_Mark).Border.Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON:
					if (((ImGearARTPolygon)m_Mark).Border != null)
						((ImGearARTPolygon)m_Mark).Border.Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					if (((ImGearARTText)m_Mark).Border != null)
						((ImGearARTText)m_Mark).Border.Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					((ImGearARTRuler)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					((ImGearARTPolyRuler)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
					((ImGearARTProtractor)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					if (((ImGearARTRichText)m_Mark).Border != null)
					{
						((ImGearARTRichText)m_Mark).Border.Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_CURVE:
					((ImGearARTCurve)m_Mark).Style = (ImGearARTPenStyle)comboStyle.SelectedIndex;
					break;
			}
			UpdateView();
		}

		private void numWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// The decimal value is cast to int; with DecimalPlaces at its default of 0 it is
			// always a whole number. Bordered marks write Border.Width, and hollow marks write
			// BorderWidth.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).Width = (int)numWidth.Value;
					break;

				// No null check here: setup and chkNoBorder_CheckedChanged disable numWidth
				// whenever they leave Border null.
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE:
					((ImGearARTRectangle)m_Mark).Border.Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_RECTANGLE:
					((ImGearARTHollowRectangle)m_Mark).BorderWidth = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE:
					((ImGearARTEllipse)m_Mark).Border.Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_ELLIPSE:
					((ImGearARTHollowEllipse)m_Mark).BorderWidth = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ARROW:
					((ImGearARTArrow)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FREE_LINE:
					((ImGearARTFreeLine)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON:
					((ImGearARTPolygon)m_Mark).Border.Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_HOLLOW_POLYGON:
					((ImGearARTHollowPolygon)m_Mark).BorderWidth = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).Border.Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					((ImGearARTRuler)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					((ImGearARTPolyRuler)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
					((ImGearARTProtractor)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					((ImGearARTRichText)m_Mark).Border.Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POINT:
					((ImGearARTPoint)m_Mark).Width = (int)numWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_CURVE:
					((ImGearARTCurve)m_Mark).Width = (int)numWidth.Value;
					break;
			}
			UpdateView();
		}
		#endregion

		#region Text
		/// <summary>
		/// No UpdateView: wrapping only changes how the text box shows its contents, not the mark.
		/// </summary>
		private void chkWrap_CheckedChanged(object sender, System.EventArgs e)
		{
			txtText.WordWrap = chkWrap.Checked;
			// Without wrapping, long lines need a horizontal scroll bar as well as the vertical
			// one.
			if (chkWrap.Checked)
				txtText.ScrollBars = ScrollBars.Vertical;
			else
				txtText.ScrollBars = ScrollBars.Both;
		}

		/// <summary>
		/// Runs on every keystroke and on setup's own assignment; rich text goes to Rtf and the
		/// other text marks to Text.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					((ImGearARTTextCallout)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_BUTTON:
					((ImGearARTButton)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ATTACH_A_NOTE:
					((ImGearARTNote)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE:
					((ImGearARTTextFromFile)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_STAMP:
					((ImGearARTTextStamp)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TYPEDTEXT:
					((ImGearARTTypedText)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PIN_UP_TEXT:
					((ImGearARTPinUpText)m_Mark).Text = txtText.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					((ImGearARTRichText)m_Mark).Rtf = txtText.Text;
					break;
				
                // Types without text, such as audio, reach here and only refresh the view.
                default:
                    break;
			}
			UpdateView();
		}
		#endregion

		#region Head
		/// <summary>
		/// Arrows have a single head, so this start-head combo sets their HeadType.
		/// </summary>
		private void comboStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).StartHeadType = (ImGearARTLineHeadType)comboStart.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ARROW:
					((ImGearARTArrow)m_Mark).HeadType = (ImGearARTLineHeadType)comboStart.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).StartHeadType = (ImGearARTLineHeadType)comboStart.SelectedIndex;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// For curves this box holds Tension times 100; for example 35 becomes 0.35f.
		/// </summary>
		private void numStartLen_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).StartHeadLength = (int)numStartLen.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ARROW:
					((ImGearARTArrow)m_Mark).HeadLength = (int)numStartLen.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).StartHeadLength = (int)numStartLen.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_CURVE:
					((ImGearARTCurve)m_Mark).Tension = (float)numStartLen.Value / 100;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Angles are whole degrees in 0..180, the designer limit.
		/// </summary>
		private void numStartAng_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).StartHeadAngle = (int)numStartAng.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ARROW:
					((ImGearARTArrow)m_Mark).HeadAngle = (int)numStartAng.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).StartHeadAngle = (int)numStartAng.Value;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Only lines and polylines show comboEnd.
		/// </summary>
		private void comboEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).EndHeadType = (ImGearARTLineHeadType)comboEnd.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).EndHeadType = (ImGearARTLineHeadType)comboEnd.SelectedIndex;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Lengths are whole numbers in 0..10000, the designer limit.
		/// </summary>
		private void numEndLen_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).EndHeadLength = (int)numEndLen.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).EndHeadLength = (int)numEndLen.Value;
					break;
			}
			UpdateView();
		}

		private void numEndAng_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_LINE:
					((ImGearARTLine)m_Mark).EndHeadAngle = (int)numEndAng.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).EndHeadAngle = (int)numEndAng.Value;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Only polylines and freehand lines show chkClosed.
		/// </summary>
		private void chkClosed_CheckedChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYLINE:
					((ImGearARTPolyline)m_Mark).IsClosed = chkClosed.Checked;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_FREE_LINE:
					((ImGearARTFreeLine)m_Mark).IsClosed = chkClosed.Checked;
					break;
			}
			UpdateView();
		}
		#endregion

		#region File
		/// <summary>
		/// Runs for every change, including setup assignments and file-picker results, and routes
		/// the text by mark type.
		/// </summary>
		private void txtFileName_TextChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_AUDIO:
					((ImGearARTAudio)m_Mark).FileName = txtFileName.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					// An empty box clears FileName to null and disables Embed. UpdateImageTab then
					// re-reads the Image tab's values from the mark after the change.
					if (txtFileName.Text == "")
					{
						((ImGearARTImage)m_Mark).FileName = null;
						btnFileAction.Enabled = false;
						UpdateImageTab();
					}
					else
					{
						((ImGearARTImage)m_Mark).FileName = txtFileName.Text;
						btnFileAction.Enabled = true;
						UpdateImageTab();
					}
					break;

				// Image references keep any string, empty included, and re-read the Image tab.
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).FileName = txtFileName.Text;
					UpdateImageTab();
					break;

				// Text marks reach this box only when their type is file-based, and the file name
				// is stored in Text.
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).Text = txtFileName.Text;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE:
					((ImGearARTTextFromFile)m_Mark).Text = txtFileName.Text;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Audio marks pass the path to Sound.Play. Image marks clear the file-name box, and
		/// txtFileName_TextChanged then sets FileName to null and disables the button.
		/// </summary>
		private void btnFileAction_Click(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_AUDIO:
					Sound.Play(txtFileName.Text);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					txtFileName.Text = "";
					break;
			}
		}

		private void btnFileName_Click(object sender, System.EventArgs e)
		{
			// Only the types that show the File tab get a filter; each filter is
			// "description|pattern" pairs, with All Files as the fallback.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					dlgOpenFile.Filter = "All Files (*.*)|*.*";
					dlgOpenFile.DefaultExt = "*.*";
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					dlgOpenFile.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
					dlgOpenFile.DefaultExt = "*.txt";
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE:
					dlgOpenFile.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
					dlgOpenFile.DefaultExt = "*.txt";
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_AUDIO:
					dlgOpenFile.Filter = "Wave Files (*.wav)|*.wav|All Files (*.*)|*.*";
					dlgOpenFile.DefaultExt = "*.wav";
					break;
			}

			// FilterIndex is 1-based, so 1 selects the first pair, for example "Text Files
			// (*.txt)".
			dlgOpenFile.FilterIndex = 1;
			// Restores the process's current directory after the dialog closes, so picking a file
			// does not move it.
			dlgOpenFile.RestoreDirectory = true;
			if (dlgOpenFile.ShowDialog() == DialogResult.OK)
			{
				// Changing the box raises txtFileName_TextChanged, which applies the path to the
				// mark.
				txtFileName.Text = dlgOpenFile.FileName;
			}
		}
		#endregion

		#region Font
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			// Every mark type that adds the Font tab has a case here and in the write-back switch
			// below. The picker is seeded from the mark's name, size and FontStyleART.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_BUTTON:
					ImGearARTButton button = (ImGearARTButton)m_Mark;
					dlgFont.Font = new Font(button.FontName, button.FontSize, button.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					dlgFont.Font = new Font(text.FontName, text.FontSize, text.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
					dlgFont.Font = new Font(textCallout.FontName, textCallout.FontSize, textCallout.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ATTACH_A_NOTE:
					ImGearARTNote note = (ImGearARTNote)m_Mark;
					dlgFont.Font = new Font(note.FontName, note.FontSize, note.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE:
					ImGearARTTextFromFile textFromFile = (ImGearARTTextFromFile)m_Mark;
					dlgFont.Font = new Font(textFromFile.FontName, textFromFile.FontSize, textFromFile.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_STAMP:
					ImGearARTTextStamp textStamp = (ImGearARTTextStamp)m_Mark;
					dlgFont.Font = new Font(textStamp.FontName, textStamp.FontSize, textStamp.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TYPEDTEXT:
					ImGearARTTypedText typedText = (ImGearARTTypedText)m_Mark;
					dlgFont.Font = new Font(typedText.FontName, typedText.FontSize, typedText.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PIN_UP_TEXT:
					ImGearARTPinUpText pinUpText = (ImGearARTPinUpText)m_Mark;
					dlgFont.Font = new Font(pinUpText.FontName, pinUpText.FontSize, pinUpText.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					ImGearARTRuler ruler = (ImGearARTRuler)m_Mark;
					dlgFont.Font = new Font(ruler.FontName, ruler.FontSize, ruler.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					ImGearARTPolyRuler polyRuler = (ImGearARTPolyRuler)m_Mark;
					dlgFont.Font = new Font(polyRuler.FontName, polyRuler.FontSize, polyRuler.FontStyleART);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
					ImGearARTProtractor protractor = (ImGearARTProtractor)m_Mark;
					dlgFont.Font = new Font(protractor.FontName, protractor.FontSize, protractor.FontStyleART);
					break;
			}
			// The mark is updated only on OK; Cancel leaves font and view unchanged.
			if (dlgFont.ShowDialog() == DialogResult.OK)			
			{
				switch (m_Mark.Type)
				{
					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_BUTTON:
						ImGearARTButton button = (ImGearARTButton)m_Mark;
						button.FontName = dlgFont.Font.FontFamily.Name;
						// FontSize is an int, so fractional sizes are truncated; for example 10.5
						// becomes 10.
						button.FontSize = (int)dlgFont.Font.Size;
						button.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
						ImGearARTText text = (ImGearARTText)m_Mark;
						text.FontName = dlgFont.Font.FontFamily.Name;
						text.FontSize = (int)dlgFont.Font.Size;
						text.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
						ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
						textCallout.FontName = dlgFont.Font.FontFamily.Name;
						textCallout.FontSize = (int)dlgFont.Font.Size;
						textCallout.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ATTACH_A_NOTE:
						ImGearARTNote note = (ImGearARTNote)m_Mark;
						note.FontName = dlgFont.Font.FontFamily.Name;
						note.FontSize = (int)dlgFont.Font.Size;
						note.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_FROM_FILE:
						ImGearARTTextFromFile textFromFile = (ImGearARTTextFromFile)m_Mark;
						textFromFile.FontName = dlgFont.Font.FontFamily.Name;
						textFromFile.FontSize = (int)dlgFont.Font.Size;
						textFromFile.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_STAMP:
						ImGearARTTextStamp textStamp = (ImGearARTTextStamp)m_Mark;
						textStamp.FontName = dlgFont.Font.FontFamily.Name;
						textStamp.FontSize = (int)dlgFont.Font.Size;
						textStamp.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TYPEDTEXT:
						ImGearARTTypedText typedText = (ImGearARTTypedText)m_Mark;
						typedText.FontName = dlgFont.Font.FontFamily.Name;
						typedText.FontSize = (int)dlgFont.Font.Size;
						typedText.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PIN_UP_TEXT:
						ImGearARTPinUpText pinUpText = (ImGearARTPinUpText)m_Mark;
						pinUpText.FontName = dlgFont.Font.FontFamily.Name;
						pinUpText.FontSize = (int)dlgFont.Font.Size;
						pinUpText.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
						ImGearARTRuler ruler = (ImGearARTRuler)m_Mark;
						ruler.FontName = dlgFont.Font.FontFamily.Name;
						ruler.FontSize = (int)dlgFont.Font.Size;
						ruler.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
						ImGearARTPolyRuler polyRuler = (ImGearARTPolyRuler)m_Mark;
						polyRuler.FontName = dlgFont.Font.FontFamily.Name;
						polyRuler.FontSize = (int)dlgFont.Font.Size;
						polyRuler.FontStyleART = dlgFont.Font.Style;
						break;

					case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
						ImGearARTProtractor protractor = (ImGearARTProtractor)m_Mark;
						protractor.FontName = dlgFont.Font.FontFamily.Name;
						protractor.FontSize = (int)dlgFont.Font.Size;
						protractor.FontStyleART = dlgFont.Font.Style;
						break;
				}
				UpdateView();
			}
		}
		#endregion

		#region Password
		/// <summary>
		/// Only encryption marks show this tab, and every keystroke is stored as the Password.
		/// </summary>
		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ENCRYPTION:
					((ImGearARTEncryption)m_Mark).Password = txtPassword.Text;
					break;
			}
			UpdateView();
		}
		#endregion

		#region AutoInvoked
		/// <summary>
		/// The UI half runs first for every type: checked disables slot 1 and blanks its swatch.
		/// The switch then nulls or restores the border color for the bordered types.
		/// </summary>
		private void chkNoColor1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkNoColor1.Checked)
			{
				lblColor1.Enabled = false;
				btnColor1.Enabled = false;
				// The form's own BackColor stands for "no color", so an empty slot looks blank.
				btnColor1.BackColor = this.BackColor;
			}
			else
			{
				lblColor1.Enabled = true;
				btnColor1.Enabled = true;
			}

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					ImGearARTRichText richText = (ImGearARTRichText)m_Mark;
					if (chkNoColor1.Checked)
					{
						if (richText.Border != null)
							richText.Border.Color = null;
					}
					else
					{
						// Unchecking restores a black border color, (0,0,0).
						// chkNoBorder_CheckedChanged creates the border before it unchecks this
						// box, so Border exists on that path.
						richText.Border.Color = new ImGearRGBQuad(0, 0, 0);
						btnColor1.BackColor = Color.FromArgb(richText.Border.Color.Red, 
							richText.Border.Color.Green, 
							richText.Border.Color.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoColor1.Checked)
					{
						if (text.Border != null)
							text.Border.Color = null;
					}
					else
					{
						text.Border.Color = new ImGearRGBQuad(0, 0, 0);
						btnColor1.BackColor = Color.FromArgb(text.Border.Color.Red, 
							text.Border.Color.Green, 
							text.Border.Color.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE:
					ImGearARTRectangle rectangle = (ImGearARTRectangle)m_Mark;
					if (chkNoColor1.Checked)
					{
						if (rectangle.Border != null)
							rectangle.Border.Color = null;
					}
					else
					{
						rectangle.Border.Color = new ImGearRGBQuad(0, 0, 0);
						btnColor1.BackColor = Color.FromArgb(rectangle.Border.Color.Red, 
							rectangle.Border.Color.Green, 
							rectangle.Border.Color.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE:
					ImGearARTEllipse ellipse = (ImGearARTEllipse)m_Mark;
					if (chkNoColor1.Checked)
					{
						if (ellipse.Border != null)
							ellipse.Border.Color = null;
					}
					else
					{
						ellipse.Border.Color = new ImGearRGBQuad(0, 0, 0);
						btnColor1.BackColor = Color.FromArgb(ellipse.Border.Color.Red, 
							ellipse.Border.Color.Green, 
							ellipse.Border.Color.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON:
					ImGearARTPolygon polygon = (ImGearARTPolygon)m_Mark;
					if (chkNoColor1.Checked)
					{
						if (polygon.Border != null)
							polygon.Border.Color = null;
					}
					else
					{
						polygon.Border.Color = new ImGearRGBQuad(0, 0, 0);
						btnColor1.BackColor = Color.FromArgb(polygon.Border.Color.Red, 
							polygon.Border.Color.Green, 
							polygon.Border.Color.Blue);
					}
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Same pattern as slot 1, for fill colors, which are not nested under a border.
		/// </summary>
		private void chkNoColor2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkNoColor2.Checked)
			{
				lblColor2.Enabled = false;
				btnColor2.Enabled = false;
				btnColor2.BackColor = this.BackColor;
			}
			else
			{
				lblColor2.Enabled = true;
				btnColor2.Enabled = true;
			}

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					ImGearARTRichText richText = (ImGearARTRichText)m_Mark;
					if (chkNoColor2.Checked)
					{
						richText.FillColor = null;
					}
					else
					{
						// Each type has its own fill color when re-enabled: (255,255,0) for rich
						// text, text and ellipses, (255,0,0) for rectangles and (0,0,255) for
						// polygons.
						richText.FillColor = new ImGearRGBQuad(255, 255, 0);
						btnColor2.BackColor = Color.FromArgb(richText.FillColor.Red, 
							richText.FillColor.Green, 
							richText.FillColor.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoColor2.Checked)
					{
						text.FillColor = null;
					}
					else
					{
						text.FillColor = new ImGearRGBQuad(255, 255, 0);
						btnColor2.BackColor = Color.FromArgb(text.FillColor.Red, 
							text.FillColor.Green, 
							text.FillColor.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE:
					ImGearARTRectangle rectangle = (ImGearARTRectangle)m_Mark;
					if (chkNoColor2.Checked)
					{
						rectangle.FillColor = null;
					}
					else
					{
						rectangle.FillColor = new ImGearRGBQuad(255, 0, 0);
						btnColor2.BackColor = Color.FromArgb(rectangle.FillColor.Red, 
							rectangle.FillColor.Green, 
							rectangle.FillColor.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE:
					ImGearARTEllipse ellipse = (ImGearARTEllipse)m_Mark;
					if (chkNoColor2.Checked)
					{
						ellipse.FillColor = null;
					}
					else
					{
						ellipse.FillColor = new ImGearRGBQuad(255, 255, 0);
						btnColor2.BackColor = Color.FromArgb(ellipse.FillColor.Red, 
							ellipse.FillColor.Green, 
							ellipse.FillColor.Blue);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON:
					ImGearARTPolygon polygon = (ImGearARTPolygon)m_Mark;
					if (chkNoColor2.Checked)
					{
						polygon.FillColor = null;
					}
					else
					{
						polygon.FillColor = new ImGearRGBQuad(0, 0, 255);
						btnColor2.BackColor = Color.FromArgb(polygon.FillColor.Red, 
							polygon.FillColor.Green, 
							polygon.FillColor.Blue);
					}
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Slot 3 is used only by text marks, and re-enabling it sets the text color to black
		/// (0,0,0).
		/// </summary>
		private void chkNoColor3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkNoColor3.Checked)
			{
				lblColor3.Enabled = false;
				btnColor3.Enabled = false;
				btnColor3.BackColor = this.BackColor;
			}
			else
			{
				lblColor3.Enabled = true;
				btnColor3.Enabled = true;
			}

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoColor3.Checked)
					{
						text.TextColor = null;
					}
					else
					{
						text.TextColor = new ImGearRGBQuad(0, 0, 0);
						btnColor3.BackColor = Color.FromArgb(text.TextColor.Red, 
							text.TextColor.Green, 
							text.TextColor.Blue);
					}
					break;
			}
			UpdateView();
		}

		private void chkNoBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking builds a fresh black border from the current width box and style combo;
			// checking drops the border.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoBorder.Checked)
					{
						text.Border = null;
					}
					else
					{
						text.Border = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0),
							(int)numWidth.Value,
							(ImGearARTPenStyle)comboStyle.SelectedIndex);
						// A new border picks up the mark's existing BorderShading, so the shading
						// box matches it.
						chkShading.Checked = text.BorderShading;
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RECTANGLE:
					ImGearARTRectangle rectangle = (ImGearARTRectangle)m_Mark;
					if (chkNoBorder.Checked)
					{
						rectangle.Border = null;
					}
					else
					{
						rectangle.Border = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0),
							(int)numWidth.Value,
							(ImGearARTPenStyle)comboStyle.SelectedIndex);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_ELLIPSE:
					ImGearARTEllipse ellipse = (ImGearARTEllipse)m_Mark;
					if (chkNoBorder.Checked)
					{
						ellipse.Border = null;
					}
					else
					{
						ellipse.Border = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0),
							(int)numWidth.Value,
							(ImGearARTPenStyle)comboStyle.SelectedIndex);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYGON:
					ImGearARTPolygon polygon = (ImGearARTPolygon)m_Mark;
					if (chkNoBorder.Checked)
					{
						polygon.Border = null;
					}
					else
					{
						polygon.Border = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0),
							(int)numWidth.Value,
							(ImGearARTPenStyle)comboStyle.SelectedIndex);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RICHTEXT:
					ImGearARTRichText richText = (ImGearARTRichText)m_Mark;
					if (chkNoBorder.Checked)
					{
						richText.Border = null;
					}
					else
					{
						richText.Border = new ImGearARTBorder(new ImGearRGBQuad(0, 0, 0),
							(int)numWidth.Value,
							(ImGearARTPenStyle)comboStyle.SelectedIndex);
					}
					break;
			}

			// The UI part follows the mark update. Unchecking chkNoColor1 runs its handler, which
			// writes Border.Color, so the border must already exist at that point.
			if (chkNoBorder.Checked)
			{
				lblStyle.Enabled = false;
				lblWidth.Enabled = false;
				comboStyle.Enabled = false;
				numWidth.Enabled = false;
				// Checking chkNoColor1 runs its handler and blanks the border-color slot; it is
				// then disabled so the user cannot give a color to a missing border.
				chkNoColor1.Checked = true;
				chkNoColor1.Enabled = false;
				chkShading.Enabled = false;
			}
			else
			{
				lblStyle.Enabled = true;
				lblWidth.Enabled = true;
				comboStyle.Enabled = true;
				numWidth.Enabled = true;
				chkNoColor1.Checked = false;
				chkNoColor1.Enabled = true;
				chkShading.Enabled = true;
			}
			UpdateView();
		}

		/// <summary>
		/// Only text marks show this box.
		/// </summary>
		private void chkShading_CheckedChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).BorderShading = chkShading.Checked;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Same pattern as slot 1, for the text mark's pin color; re-enabling sets it to
		/// (255,255,0).
		/// </summary>
		private void chkNoColor4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkNoColor4.Checked)
			{
				lblColor4.Enabled = false;
				btnColor4.Enabled = false;
				btnColor4.BackColor = this.BackColor;
			}
			else
			{
				lblColor4.Enabled = true;
				btnColor4.Enabled = true;
			}

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoColor4.Checked)
					{
						if (text.Pin != null)
							text.Pin.Color = null;
					}
					else
					{
						// chkNoPin_CheckedChanged creates the pin before it unchecks this box, so
						// Pin exists on that path.
						text.Pin.Color = new ImGearRGBQuad(255, 255, 0);
						btnColor4.BackColor = Color.FromArgb(text.Pin.Color.Red,
							text.Pin.Color.Green,
							text.Pin.Color.Blue);
					}
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Unchecking creates a pin colored (255,255,0) with the alignment shown in comboPinAlign;
		/// checking removes it.
		/// </summary>
		private void chkNoPin_CheckedChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoPin.Checked)
					{
						text.Pin = null;
					}
					else
					{
						text.Pin = new ImGearARTPin(new ImGearRGBQuad(255, 255, 0),
							(ImGearARTPinAlignment)comboPinAlign.SelectedIndex);
					}
					break;
			}
			if (chkNoPin.Checked)
			{
				lblPinAlign.Enabled = false;
				comboPinAlign.Enabled = false;
				// Runs after the pin update; unchecking chkNoColor4 runs its handler, which writes
				// Pin.Color.
				chkNoColor4.Checked = true;
				chkNoColor4.Enabled = false;
			}
			else
			{
				lblPinAlign.Enabled = true;
				comboPinAlign.Enabled = true;
				chkNoColor4.Checked = false;
				chkNoColor4.Enabled = true;
			}
			UpdateView();
		}

		/// <summary>
		/// The index is shifted left by 4: Left 0 becomes 0, Center 1 becomes 16 and Right 2
		/// becomes 32. UpdateImageTab shifts back with &gt;&gt; 4.
		/// </summary>
		private void comboImageAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).AlignmentH = (ImGearAlignmentHModes)(comboImageAlign.SelectedIndex << 4);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					((ImGearARTImage)m_Mark).AlignmentH = (ImGearAlignmentHModes)(comboImageAlign.SelectedIndex << 4);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					((ImGearARTImageEmb)m_Mark).AlignmentH = (ImGearAlignmentHModes)(comboImageAlign.SelectedIndex << 4);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).AlignmentH = (ImGearAlignmentHModes)(comboImageAlign.SelectedIndex << 4);
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Top, Center and Bottom map straight to vertical values 0, 1 and 2.
		/// </summary>
		private void comboImageAlign2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).AlignmentV = (ImGearAlignmentVModes)comboImageAlign2.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					((ImGearARTImage)m_Mark).AlignmentV = (ImGearAlignmentVModes)comboImageAlign2.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					((ImGearARTImageEmb)m_Mark).AlignmentV = (ImGearAlignmentVModes)comboImageAlign2.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).AlignmentV = (ImGearAlignmentVModes)comboImageAlign2.SelectedIndex;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Adds 1 because the orientation values start at 1; for example "Left Bottom (Rotated
		/// 270)" at index 7 becomes 8.
		/// </summary>
		private void comboImageOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					((ImGearARTImage)m_Mark).Orientation = (ImGearOrientationModes)(comboImageOrientation.SelectedIndex + 1);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					((ImGearARTImageEmb)m_Mark).Orientation = (ImGearOrientationModes)(comboImageOrientation.SelectedIndex + 1);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).Orientation = (ImGearOrientationModes)(comboImageOrientation.SelectedIndex + 1);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).Orientation = (ImGearOrientationModes)(comboImageOrientation.SelectedIndex + 1);
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// No text case: the fit-mode controls are hidden for text layout.
		/// </summary>
		private void comboImageFitMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					((ImGearARTImage)m_Mark).FitMode = (ImGearFitModes)comboImageFitMode.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					((ImGearARTImageEmb)m_Mark).FitMode = (ImGearFitModes)comboImageFitMode.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).FitMode = (ImGearFitModes)comboImageFitMode.SelectedIndex;
					break;
			}
			UpdateView();
		}

		private void txtImageAspect_TextChanged(object sender, System.EventArgs e)
		{
			// Empty, negative and other non-numeric input is rejected here.
			double aspect;
			// Runs on every keystroke and on setup's own assignment. For example "2.5" is applied,
			// "0" is accepted, and "", "-1" and "abc" are rejected; parsing follows the current
			// culture.
			if (txtImageAspect.Text == "" || txtImageAspect.Text.StartsWith("-") || !Double.TryParse(txtImageAspect.Text, out aspect))
			{
				// Selecting all lets the next keystroke replace the rejected text.
				txtImageAspect.SelectAll();
				MessageBox.Show("Invalid format! Must be positive integer value.", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Returns before the mark is written or the view refreshed, so the last valid
				// ratio stays in effect.
				return;
			}
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					((ImGearARTImage)m_Mark).AspectRatio = aspect;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					((ImGearARTImageEmb)m_Mark).AspectRatio = aspect;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					((ImGearARTImageRef)m_Mark).AspectRatio = aspect;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Switches a text mark between direct text, edited on the Text tab, and file text, edited
		/// as a file name on the File tab.
		/// </summary>
		private void comboTextType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					text.TextType = (ImGearARTTextType)comboTextType.SelectedIndex;
					if (text.TextType == ImGearARTTextType.TextDirect)
					{
						txtText.Enabled = true;
						// Removing a tab that is not present changes nothing, so a repeat
						// selection of direct text is harmless.
						tabAttrs.Controls.Remove(tabFile);
						tabAttrs.SelectedTab = tabText;
					}
					else
					{
						txtText.Enabled = false;
						// Adding the File tab again would place a duplicate page in the tab
						// control, so the tab is added only when the type changes to file.
						tabAttrs.Controls.Add(tabFile);
						// Raises txtFileName_TextChanged, which writes the same value back into
						// Text.
						txtFileName.Text = text.Text;
						tabAttrs.SelectedTab = tabFile;
					}
					break;
			}
			UpdateView();
		}

		#endregion

		#endregion

		#region Tab Image

		/// <summary>
		/// Items are appended on each call, and setup calls this once per dialog. It must run
		/// before UpdateImageTab, which selects indices in these combos.
		/// </summary>
		private void PrepareImageTab()
		{
			tabAttrs.Controls.Add(tabImage);
			lblImageAlign.Text = "Alignment: H,V";
			comboImageAlign.Items.Add("Left");
			comboImageAlign.Items.Add("Center");
			comboImageAlign.Items.Add("Right");

			comboImageAlign2.Items.Add("Top");
			comboImageAlign2.Items.Add("Center");
			comboImageAlign2.Items.Add("Bottom");
		}

		/// <summary>
		/// Reverses the handler mappings, reading the mark into the Image tab. A value outside a
		/// combo's item count makes SelectedIndex throw.
		/// </summary>
		private void UpdateImageTab()
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE:
					ImGearARTImage image = (ImGearARTImage)m_Mark;
					// Undoes the << 4 done by the handler; for example AlignmentH 32 gives index
					// 2, Right.
					comboImageAlign.SelectedIndex = (int)image.AlignmentH >> 4;
					comboImageAlign2.SelectedIndex = (int)image.AlignmentV;
					// Orientation 1 gives index 0, "Top Left (Normal)".
					comboImageOrientation.SelectedIndex = (int)image.Orientation - 1;
					comboImageFitMode.SelectedIndex = (int)image.FitMode;
					// Uses the current culture, the same one Double.TryParse uses when this text
					// comes back through txtImageAspect_TextChanged.
					txtImageAspect.Text = image.AspectRatio.ToString();
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_EMB:
					ImGearARTImageEmb embImage = (ImGearARTImageEmb)m_Mark;
					comboImageAlign.SelectedIndex = (int)embImage.AlignmentH >> 4;
					comboImageAlign2.SelectedIndex = (int)embImage.AlignmentV;
					comboImageOrientation.SelectedIndex = (int)embImage.Orientation - 1;
					comboImageFitMode.SelectedIndex = (int)embImage.FitMode;
					txtImageAspect.Text = embImage.AspectRatio.ToString();
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_IMAGE_REF:
					ImGearARTImageRef refImage = (ImGearARTImageRef)m_Mark;
					comboImageAlign.SelectedIndex = (int)refImage.AlignmentH >> 4;
					comboImageAlign2.SelectedIndex = (int)refImage.AlignmentV;
					comboImageOrientation.SelectedIndex = (int)refImage.Orientation - 1;
					comboImageFitMode.SelectedIndex = (int)refImage.FitMode;
					txtImageAspect.Text = refImage.AspectRatio.ToString();
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					// File-type text skips the layout controls, so they stay unselected and the
					// fit and aspect controls stay visible.
					if (text.TextType == ImGearARTTextType.TextFile)
						break;
					comboImageAlign.SelectedIndex = (int)text.AlignmentH >> 4;
					comboImageAlign2.SelectedIndex = (int)text.AlignmentV;
					comboImageOrientation.SelectedIndex = (int)text.Orientation - 1;
					// Text layout has no fit mode or aspect ratio, so those controls are hidden
					// and the tab is renamed "Layout".
					comboImageFitMode.Visible = false;
					txtImageAspect.Visible = false;
					lblImageFitMode.Visible = false;
					lblImageAspect.Visible = false;
					tabImage.Text = "Layout";
					break;
			}
		}
		#endregion

		#region Tab Measure
		/// <summary>
		/// Shared by rulers, polyline rulers and protractors, all of which store precision as an
		/// int.
		/// </summary>
		private void numPrecision_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					((ImGearARTRuler)m_Mark).Precision = (int)numPrecision.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					((ImGearARTPolyRuler)m_Mark).Precision = (int)numPrecision.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
					((ImGearARTProtractor)m_Mark).Precision = (int)numPrecision.Value;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Protractors store this value as ArcRadius; the two ruler types store it as
		/// StartLineLength.
		/// </summary>
		private void numMeasure1_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					((ImGearARTRuler)m_Mark).StartLineLength = (int)numMeasure1.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					((ImGearARTPolyRuler)m_Mark).StartLineLength = (int)numMeasure1.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_PROTRACTOR:
					((ImGearARTProtractor)m_Mark).ArcRadius = (int)numMeasure1.Value;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// Protractors hide this box, so only the two ruler types handle it.
		/// </summary>
		private void numMeasure2_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_RULER:
					((ImGearARTRuler)m_Mark).EndLineLength = (int)numMeasure2.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_POLYRULER:
					((ImGearARTPolyRuler)m_Mark).EndLineLength = (int)numMeasure2.Value;
					break;
			}
			UpdateView();
		}
		#endregion

		#region Tab Common

		/// <summary>
		/// Works for every mark type, so no switch on Type is needed.
		/// </summary>
		private void chkVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			m_Mark.Visible = chkVisible.Checked;
			UpdateView();
		}
		#endregion

		#region Tab Callout

		/// <summary>
		/// Writes the style only when both Callout and Line exist; otherwise the combo just keeps
		/// the value for the next line it builds.
		/// </summary>
		private void comboCalloutStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					if (((ImGearARTText)m_Mark).Callout != null)
						if (((ImGearARTText)m_Mark).Callout.Line != null)
							((ImGearARTText)m_Mark).Callout.Line.Style = (ImGearARTPenStyle)comboCalloutStyle.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					if (((ImGearARTTextCallout)m_Mark).Callout != null)
						if (((ImGearARTTextCallout)m_Mark).Callout.Line != null)
							((ImGearARTTextCallout)m_Mark).Callout.Line.Style = (ImGearARTPenStyle)comboCalloutStyle.SelectedIndex;
					break;
			}
			UpdateView();
		}

		/// <summary>
		/// No null checks: setup and chkNoCalloutAttrs_CheckedChanged disable this box whenever
		/// they leave Callout.Line null.
		/// </summary>
		private void numCalloutWidth_ValueChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					((ImGearARTText)m_Mark).Callout.Line.Width = (int)numCalloutWidth.Value;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					((ImGearARTTextCallout)m_Mark).Callout.Line.Width = (int)numCalloutWidth.Value;
					break;
			}
			UpdateView();
		}

		private void chkNoCallout_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs first, so chkNoCalloutAttrs_CheckedChanged acts on the old callout before it is
			// replaced or removed.
			chkNoCalloutAttrs.Checked = true;

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoCallout.Checked)
						text.Callout = null;
					else
						text.Callout = new ImGearARTCallout((ImGearARTCalloutType)comboCalloutType.SelectedIndex,
							text.Bounds.Width, text.Bounds.Height * 3 / 2);
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
					if (chkNoCallout.Checked)
						textCallout.Callout = null;
					else
						textCallout.Callout = new ImGearARTCallout((ImGearARTCalloutType)comboCalloutType.SelectedIndex,
							textCallout.Bounds.Width, textCallout.Bounds.Height * 3 / 2);
					break;
			}

			// The type controls and the attributes box are usable only while a callout exists.
			if (chkNoCallout.Checked)
			{
				lblCalloutType.Enabled = false;
				comboCalloutType.Enabled = false;
				chkNoCalloutAttrs.Enabled = false;
			}
			else
			{
				lblCalloutType.Enabled = true;
				comboCalloutType.Enabled = true;
				chkNoCalloutAttrs.Enabled = true;
			}
			UpdateView();
		}

		private void chkNoCalloutAttrs_CheckedChanged(object sender, System.EventArgs e)
		{
			// Forcing No Color first means that a new line starts with a null color, which matches
			// the ImGearARTBorder built below.
			chkNoCalloutColor.Checked = true;

			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoCalloutAttrs.Checked)
					{
						if (text.Callout != null)
							text.Callout.Line = null;
					}
					else
					{
						// The new line has no color and takes its width and style from the current
						// callout controls; nothing is built when there is no callout.
						if (text.Callout != null)
							text.Callout.Line = new ImGearARTBorder(null, 
								(int)numCalloutWidth.Value, 
								(ImGearARTPenStyle)comboCalloutStyle.SelectedIndex);
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
					if (chkNoCalloutAttrs.Checked)
					{
						if (textCallout.Callout != null)
							textCallout.Callout.Line = null;
					}
					else
					{
						if (textCallout.Callout != null)
							textCallout.Callout.Line = new ImGearARTBorder(null,
								(int)numCalloutWidth.Value, 
								(ImGearARTPenStyle)comboCalloutStyle.SelectedIndex);
					}
					break;
			}

			// The style, width and color controls are usable only while the callout has a line.
			if (chkNoCalloutAttrs.Checked)
			{
				lblCalloutStyle.Enabled = false;
				comboCalloutStyle.Enabled = false;
				lblCalloutWidth.Enabled = false;
				numCalloutWidth.Enabled = false;
				chkNoCalloutColor.Enabled = false;
			}
			else
			{
				lblCalloutStyle.Enabled = true;
				comboCalloutStyle.Enabled = true;
				lblCalloutWidth.Enabled = true;
				numCalloutWidth.Enabled = true;
				chkNoCalloutColor.Enabled = true;
			}
			UpdateView();
		}

		/// <summary>
		/// The type is written only when a callout exists; otherwise chkNoCallout_CheckedChanged
		/// uses the combo's index when it creates one.
		/// </summary>
		private void comboCalloutType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					if (((ImGearARTText)m_Mark).Callout != null)
						((ImGearARTText)m_Mark).Callout.Type = 
							(ImGearARTCalloutType)comboCalloutType.SelectedIndex;
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					if (((ImGearARTTextCallout)m_Mark).Callout != null)
						((ImGearARTTextCallout)m_Mark).Callout.Type = 
							(ImGearARTCalloutType)comboCalloutType.SelectedIndex;
					break;
			}
			UpdateView();
		}

		private void chkNoCalloutColor_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking nulls the line color and blanks the swatch. Unchecking sets it to
			// (255,255,255) when a callout line exists.
			switch (m_Mark.Type)
			{
				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT:
					ImGearARTText text = (ImGearARTText)m_Mark;
					if (chkNoCalloutColor.Checked)
					{
						if (text.Callout != null)
							if (text.Callout.Line != null)
								text.Callout.Line.Color = null;
						btnCalloutColor.BackColor = this.BackColor;
					}
					else
					{
						if (text.Callout != null)
							if (text.Callout.Line != null)
							{
								text.Callout.Line.Color = new ImGearRGBQuad(255, 255, 255);
								btnCalloutColor.BackColor = Color.FromArgb(text.Callout.Line.Color.Red,
									text.Callout.Line.Color.Green,
									text.Callout.Line.Color.Blue);
							}
					}
					break;

				case (ImGearARTMarkType)ImGearARTConstant.ART_MARK_TEXT_CALLOUT:
					ImGearARTTextCallout textCallout = (ImGearARTTextCallout)m_Mark;
					if (chkNoCalloutColor.Checked)
					{
						if (textCallout.Callout != null)
							if (textCallout.Callout.Line != null)
								textCallout.Callout.Line.Color = null;
						btnCalloutColor.BackColor = this.BackColor;
					}
					else
					{
						if (textCallout.Callout != null)
							if (textCallout.Callout.Line != null)
							{
								textCallout.Callout.Line.Color = new ImGearRGBQuad(255, 255, 255);
								btnCalloutColor.BackColor = Color.FromArgb(textCallout.Callout.Line.Color.Red,
									textCallout.Callout.Line.Color.Green,
									textCallout.Callout.Line.Color.Blue);
							}
					}
					break;
			}

			// The color button is usable only while the box is unchecked.
			if (chkNoCalloutColor.Checked)
			{
				lblCalloutColor.Enabled = false;
				btnCalloutColor.Enabled = false;
			}
			else
			{
				lblCalloutColor.Enabled = true;
				btnCalloutColor.Enabled = true;
			}
			UpdateView();
		}
		#endregion

		#region Tab Statistics

		/// <summary>
		/// Every value comes from the mark's Statistics object and is shown with ToString, so
		/// formatting follows the current culture.
		/// </summary>
		private void tabStat_Recalculate()
		{
			ImGearARTMarkStatistics statistics = this.m_Mark.Statistics;
            // The resolution is set before any value is read, so the figures are computed at the
            // page image's resolution. This needs m_PageView.Page and its DIB to be present.
            statistics.Resolution = this.m_PageView.Page.DIB.ImageResolution;
			txtBoundsArea.Text = statistics.BoundsArea.ToString();
			txtBoundsPerimeter.Text = statistics.BoundsPerimeter.ToString();
			txtArea.Text = statistics.Area.ToString();
			txtPerimeter.Text = statistics.Perimeter.ToString();
			txtLength.Text = statistics.Length.ToString();
		}
		
		#endregion
		
		#region private functions
		/// <summary>
		/// Every edit handler ends here, so the Statistics tab and the page view always reflect the
		/// latest change together.
		/// </summary>
		private void UpdateView()
		{
			// Recalculates first, so the statistics text matches the mark before the view refresh.
			tabStat_Recalculate();
			m_PageView.Update();
		}

		private void comboMeasurementUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The unit is applied only when an item is selected and the page has a DIB to supply
			// the resolution; the view is refreshed in any case.
			if (comboMeasurementUnits.SelectedItem != null)
				if (this.m_PageView.Page != null)
					if (this.m_PageView.Page.DIB != null)
					{
						ImGearARTMeasurementUnit unit = (ImGearARTMeasurementUnit)comboMeasurementUnits.SelectedItem;
						// The converter turns the page resolution and the chosen unit into the
						// four aspect numerator and denominator values that the ruler types take.
						MeasurementUnitConverter converter = new MeasurementUnitConverter();
						converter.Resolution = this.m_PageView.Page.DIB.ImageResolution;
						converter.Unit = unit;
						converter.Apply();
						switch (this.m_Mark.Type)
						{
							// Only rulers and polyline rulers show this combo; for other types the
							// converter result is not used.
							case ImGearARTMarkType.ART_MARK_RULER:
								ImGearARTRuler ruler = (ImGearARTRuler)this.m_Mark;
								ruler.AspectNumeratorX = converter.AspectNumeratorX;
								ruler.AspectNumeratorY = converter.AspectNumeratorY;
								ruler.AspectDenominatorX = converter.AspectDenominatorX;
								ruler.AspectDenominatorY = converter.AspectDenominatorY;
								// The label is "%d " and the abbreviation: the mark shows its
								// measured value in place of %d, and the setup code strips the
								// prefix when reading it.
								ruler.Label = "%d " + unit.Abbreviation;
								break;
							case ImGearARTMarkType.ART_MARK_POLYRULER:
								ImGearARTPolyRuler polyRuler = (ImGearARTPolyRuler)this.m_Mark;
								polyRuler.AspectNumeratorX = converter.AspectNumeratorX;
								polyRuler.AspectNumeratorY = converter.AspectNumeratorY;
								polyRuler.AspectDenominatorX = converter.AspectDenominatorX;
								polyRuler.AspectDenominatorY = converter.AspectDenominatorY;
								// Same "%d " + abbreviation form as the ruler label, so the setup
								// code can read the unit back.
								polyRuler.Label = "%d " + unit.Abbreviation;
								break;
						}
					}
			UpdateView();
		}

		private void comboStatMeasurementUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The type test also rejects any selection that is not a measurement unit.
			if (comboStatMeasurementUnit.SelectedItem != null && comboStatMeasurementUnit.SelectedItem is ImGearARTMeasurementUnit)
					{
						// set units
						m_Mark.Statistics.Unit = (ImGearARTMeasurementUnit) comboStatMeasurementUnit.SelectedItem;
						// Only recalculates the Statistics tab; the page view is not refreshed
						// because the mark's drawing is unchanged.
						tabStat_Recalculate();
					}
		}
		#endregion

	}
}
