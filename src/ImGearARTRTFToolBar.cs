/*
 * A floating tool window that edits the selection of a rich text control: it shows the selection's
 * font, style, color, bullet, alignment and script offset, and applies toolbar and menu actions
 * back to that selection. The constructor takes the control, keeps its selection visible and
 * subscribes to SelectionChanged, and Dispose undoes both. Most handlers change the control and
 * then call UpdateFontsView, which repaints the combos and toggle buttons from the control's
 * current selection. While UpdateFontsView sets the combos, m_UpdatingView is true so their change
 * handlers do not write the font back. File, Edit and Format menus work on the same control, and
 * most Format buttons forward to the matching menu handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Text;
using System.Windows.Forms;

//The following namespaces are where ImageGear .NET's Imaging, Viewing and Fundamental classes are defined.

using ImageGear.Core;
using ImageGear.Windows.Forms;
using ImageGear.ART;

namespace ImageGear.ART.Forms
{
	/// <summary>
	/// Summary description for ImGearARTRTFToolBar.<br><br>
	/// The rich text format tool bar that is used to interact with an ImGearARTRichTextControl<br><br>
	/// </summary>
	public class ImGearARTRTFToolBar : System.Windows.Forms.Form
	{
		/// <summary>
		/// The menus, combos and buttons below are all created, placed and wired to their handlers
		/// in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileOpen;
		private System.Windows.Forms.MenuItem menuFileSep1;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuFileSaveAs;
		private System.Windows.Forms.MenuItem menuFileSaveAsRichText;
		private System.Windows.Forms.MenuItem menuFileSaveAsPlainText;
		private System.Windows.Forms.MenuItem menuFormat;
		private System.Windows.Forms.MenuItem menuFormatFont;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuEditUndo;
		private System.Windows.Forms.MenuItem menuEditRedo;
		private System.Windows.Forms.MenuItem menuEditSep1;
		private System.Windows.Forms.MenuItem menuEditCut;
		private System.Windows.Forms.MenuItem menuEditCopy;
		private System.Windows.Forms.MenuItem menuEditPaste;
		private System.Windows.Forms.MenuItem menuEditDelete;
		private System.Windows.Forms.MenuItem menuEditSelectAll;
		private System.Windows.Forms.MenuItem menuEditSep2;
		private System.Windows.Forms.MenuItem menuEditFind;
		private System.Windows.Forms.MenuItem menuFormatSep1;
		private System.Windows.Forms.MenuItem menuFormatLeft;
		private System.Windows.Forms.MenuItem menuFormatCenter;
		private System.Windows.Forms.MenuItem menuFormatRight;
		private System.Windows.Forms.MenuItem menuFormatSep2;
		private System.Windows.Forms.MenuItem menuFormatIndentR;
		private System.Windows.Forms.MenuItem menuFormatIndentL;
		private System.Windows.Forms.MenuItem menuFormatBullet;
		/// <summary>
		/// Filled with the installed family names in the constructor; as a DropDownList its Text is
		/// either one of those names or empty.
		/// </summary>
		private System.Windows.Forms.ComboBox comboFonts;
		/// <summary>
		/// Holds boxed int sizes, so IndexOf must be given an int and Text parses back with
		/// int.Parse.
		/// </summary>
		private System.Windows.Forms.ComboBox comboSizes;
		private System.Windows.Forms.Button btnB;
		private System.Windows.Forms.Button btnI;
		private System.Windows.Forms.Button btnS;
		private System.Windows.Forms.Button btnU;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Button btnBullet;
		private System.Windows.Forms.Button btnIndentL;
		private System.Windows.Forms.Button btnLeft;
		private System.Windows.Forms.Button btnCenter;
		private System.Windows.Forms.Button btnRight;
		private System.Windows.Forms.Button btnIndentR;
		private System.Windows.Forms.MenuItem menuFormatSep3;
		private System.Windows.Forms.MenuItem menuFormatSuperScript;
		private System.Windows.Forms.MenuItem menuFormatSubScript;
		private System.Windows.Forms.Button btnSuperScript;
		private System.Windows.Forms.Button btnSubScript;

		#region Initialization and Destruction

		/// <summary>
		/// Creates the tool bar for the rich text shown in the given page view.
		/// </summary>
		public ImGearARTRTFToolBar(ImGearPageView pageView, ImGearARTRichText richText) 
		{
			// InitializeComponent has to run first because the steps below fill the combos it
			// creates.
			InitializeComponent();

			// Owned forms stay above their owner, so the toolbar is only tied to the page view's
			// parent when that parent is a Form.
			if (pageView.Parent is Form)
				Owner = (Form) pageView.Parent;
			m_RTFControl = richText.Control;

			// Keeps the selection drawn while focus is in this tool window; Dispose sets it back
			// to true.
			m_RTFControl.HideSelection = false;
			m_RTFControl.SelectionChanged += new System.EventHandler(this.RTFControl_SelectionChanged);

			//fill fonts
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			foreach (FontFamily family in fonts.Families)
				comboFonts.Items.Add(family.GetName(0));

			//fill sizes
			int[] nSizes = new int[]{8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72};
			// Each size is added as an int, which is what UpdateFontsView later looks up.
			foreach (int nSize in nSizes)
				comboSizes.Items.Add(nSize);

			//update control buttons
			UpdateFontsView();
		}

		/// <summary>
		/// Does the same setup as the other constructor but takes the control directly instead of
		/// reading it from the rich text object.
		/// </summary>
		[Obsolete("Use ImGearARTRTFToolBar(ImGearPageView, ImGearARTRichText) instead.")]
		public ImGearARTRTFToolBar(ImGearPageView pageView, ImGearARTRichTextControl control) 
		{
			InitializeComponent();

			if (pageView.Parent is Form)
				Owner = (Form) pageView.Parent;
			m_RTFControl = control;

			m_RTFControl.HideSelection = false;
			m_RTFControl.SelectionChanged += new System.EventHandler(this.RTFControl_SelectionChanged);

			//fill fonts
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			foreach (FontFamily family in fonts.Families)
				comboFonts.Items.Add(family.GetName(0));

			//fill sizes
			int[] nSizes = new int[]{8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72};
			foreach (int nSize in nSizes)
				comboSizes.Items.Add(nSize);

			//update control buttons
			UpdateFontsView();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_RTFControl.HideSelection = true;
			// A new delegate for the same instance and method compares equal, so this removes the
			// handler added in the constructor.
			m_RTFControl.SelectionChanged -= new System.EventHandler(this.RTFControl_SelectionChanged);

			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.Container components = null;

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImGearARTRTFToolBar));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAsRichText = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAsPlainText = new System.Windows.Forms.MenuItem();
			this.menuFileSep1 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuEditUndo = new System.Windows.Forms.MenuItem();
			this.menuEditRedo = new System.Windows.Forms.MenuItem();
			this.menuEditSep1 = new System.Windows.Forms.MenuItem();
			this.menuEditCut = new System.Windows.Forms.MenuItem();
			this.menuEditCopy = new System.Windows.Forms.MenuItem();
			this.menuEditPaste = new System.Windows.Forms.MenuItem();
			this.menuEditDelete = new System.Windows.Forms.MenuItem();
			this.menuEditSelectAll = new System.Windows.Forms.MenuItem();
			this.menuEditSep2 = new System.Windows.Forms.MenuItem();
			this.menuEditFind = new System.Windows.Forms.MenuItem();
			this.menuFormat = new System.Windows.Forms.MenuItem();
			this.menuFormatFont = new System.Windows.Forms.MenuItem();
			this.menuFormatSep1 = new System.Windows.Forms.MenuItem();
			this.menuFormatLeft = new System.Windows.Forms.MenuItem();
			this.menuFormatCenter = new System.Windows.Forms.MenuItem();
			this.menuFormatRight = new System.Windows.Forms.MenuItem();
			this.menuFormatSep2 = new System.Windows.Forms.MenuItem();
			this.menuFormatBullet = new System.Windows.Forms.MenuItem();
			this.menuFormatIndentR = new System.Windows.Forms.MenuItem();
			this.menuFormatIndentL = new System.Windows.Forms.MenuItem();
			this.comboFonts = new System.Windows.Forms.ComboBox();
			this.comboSizes = new System.Windows.Forms.ComboBox();
			this.btnB = new System.Windows.Forms.Button();
			this.btnI = new System.Windows.Forms.Button();
			this.btnS = new System.Windows.Forms.Button();
			this.btnU = new System.Windows.Forms.Button();
			this.btnColor = new System.Windows.Forms.Button();
			this.btnBullet = new System.Windows.Forms.Button();
			this.btnIndentL = new System.Windows.Forms.Button();
			this.btnIndentR = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnCenter = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.menuFormatSep3 = new System.Windows.Forms.MenuItem();
			this.menuFormatSuperScript = new System.Windows.Forms.MenuItem();
			this.menuFormatSubScript = new System.Windows.Forms.MenuItem();
			this.btnSuperScript = new System.Windows.Forms.Button();
			this.btnSubScript = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuEdit,
																					 this.menuFormat});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFileOpen,
																					 this.menuFileSaveAs,
																					 this.menuFileSep1,
																					 this.menuFileExit});
			this.menuFile.Text = "File";
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.Index = 0;
			this.menuFileOpen.Text = "Open";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			// 
			// menuFileSaveAs
			// 
			this.menuFileSaveAs.Index = 1;
			this.menuFileSaveAs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuFileSaveAsRichText,
																						   this.menuFileSaveAsPlainText});
			this.menuFileSaveAs.Text = "Save As ...";
			// 
			// menuFileSaveAsRichText
			// 
			this.menuFileSaveAsRichText.Index = 0;
			this.menuFileSaveAsRichText.Text = "Rich Text";
			this.menuFileSaveAsRichText.Click += new System.EventHandler(this.menuFileSaveAsRichText_Click);
			// 
			// menuFileSaveAsPlainText
			// 
			this.menuFileSaveAsPlainText.Index = 1;
			this.menuFileSaveAsPlainText.Text = "Plain Text";
			this.menuFileSaveAsPlainText.Click += new System.EventHandler(this.menuFileSaveAsPlainText_Click);
			// 
			// menuFileSep1
			// 
			this.menuFileSep1.Index = 2;
			this.menuFileSep1.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 3;
			this.menuFileExit.Text = "Exit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Index = 1;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuEditUndo,
																					 this.menuEditRedo,
																					 this.menuEditSep1,
																					 this.menuEditCut,
																					 this.menuEditCopy,
																					 this.menuEditPaste,
																					 this.menuEditDelete,
																					 this.menuEditSelectAll,
																					 this.menuEditSep2,
																					 this.menuEditFind});
			this.menuEdit.Text = "Edit";
			// 
			// menuEditUndo
			// 
			this.menuEditUndo.Index = 0;
			this.menuEditUndo.Text = "Undo";
			this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
			// 
			// menuEditRedo
			// 
			this.menuEditRedo.Index = 1;
			this.menuEditRedo.Text = "Redo";
			this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
			// 
			// menuEditSep1
			// 
			this.menuEditSep1.Index = 2;
			this.menuEditSep1.Text = "-";
			// 
			// menuEditCut
			// 
			this.menuEditCut.Index = 3;
			this.menuEditCut.Text = "Cut";
			this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
			// 
			// menuEditCopy
			// 
			this.menuEditCopy.Index = 4;
			this.menuEditCopy.Text = "Copy";
			this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
			// 
			// menuEditPaste
			// 
			this.menuEditPaste.Index = 5;
			this.menuEditPaste.Text = "Paste";
			this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
			// 
			// menuEditDelete
			// 
			this.menuEditDelete.Index = 6;
			this.menuEditDelete.Text = "Delete";
			this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
			// 
			// menuEditSelectAll
			// 
			this.menuEditSelectAll.Index = 7;
			this.menuEditSelectAll.Text = "Select All";
			this.menuEditSelectAll.Click += new System.EventHandler(this.menuEditSelectAll_Click);
			// 
			// menuEditSep2
			// 
			this.menuEditSep2.Index = 8;
			this.menuEditSep2.Text = "-";
			// 
			// menuEditFind
			// 
			this.menuEditFind.Index = 9;
			this.menuEditFind.Text = "Find";
			this.menuEditFind.Click += new System.EventHandler(this.menuEditFind_Click);
			// 
			// menuFormat
			// 
			this.menuFormat.Index = 2;
			this.menuFormat.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuFormatFont,
																					   this.menuFormatSep1,
																					   this.menuFormatSuperScript,
																					   this.menuFormatSubScript,
																					   this.menuFormatSep2,
																					   this.menuFormatLeft,
																					   this.menuFormatCenter,
																					   this.menuFormatRight,
																					   this.menuFormatSep3,
																					   this.menuFormatBullet,
																					   this.menuFormatIndentR,
																					   this.menuFormatIndentL});
			this.menuFormat.Text = "Format";
			this.menuFormat.Popup += new System.EventHandler(this.menuFormat_Popup);
			// 
			// menuFormatFont
			// 
			this.menuFormatFont.Index = 0;
			this.menuFormatFont.Text = "Font ...";
			this.menuFormatFont.Click += new System.EventHandler(this.menuFormatFont_Click);
			// 
			// menuFormatSep1
			// 
			this.menuFormatSep1.Index = 1;
			this.menuFormatSep1.Text = "-";
			// 
			// menuFormatLeft
			// 
			this.menuFormatLeft.Index = 5;
			this.menuFormatLeft.Text = "Left";
			this.menuFormatLeft.Click += new System.EventHandler(this.menuFormatLeft_Click);
			// 
			// menuFormatCenter
			// 
			this.menuFormatCenter.Index = 6;
			this.menuFormatCenter.Text = "Center";
			this.menuFormatCenter.Click += new System.EventHandler(this.menuFormatCenter_Click);
			// 
			// menuFormatRight
			// 
			this.menuFormatRight.Index = 7;
			this.menuFormatRight.Text = "Right";
			this.menuFormatRight.Click += new System.EventHandler(this.menuFormatRight_Click);
			// 
			// menuFormatSep2
			// 
			this.menuFormatSep2.Index = 4;
			this.menuFormatSep2.Text = "-";
			// 
			// menuFormatBullet
			// 
			this.menuFormatBullet.Index = 9;
			this.menuFormatBullet.Text = "Bullet";
			this.menuFormatBullet.Click += new System.EventHandler(this.menuFormatBullet_Click);
			// 
			// menuFormatIndentR
			// 
			this.menuFormatIndentR.Index = 10;
			this.menuFormatIndentR.Text = "Indent ->";
			this.menuFormatIndentR.Click += new System.EventHandler(this.menuFormatIndentR_Click);
			// 
			// menuFormatIndentL
			// 
			this.menuFormatIndentL.Index = 11;
			this.menuFormatIndentL.Text = "Indent <-";
			this.menuFormatIndentL.Click += new System.EventHandler(this.menuFormatIndentL_Click);
			// 
			// comboFonts
			// 
			this.comboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFonts.Location = new System.Drawing.Point(0, 0);
			this.comboFonts.Name = "comboFonts";
			this.comboFonts.Size = new System.Drawing.Size(136, 21);
			this.comboFonts.TabIndex = 0;
			this.comboFonts.SelectedIndexChanged += new System.EventHandler(this.comboFonts_SelectedIndexChanged);
			// 
			// comboSizes
			// 
			this.comboSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSizes.Location = new System.Drawing.Point(136, 0);
			this.comboSizes.Name = "comboSizes";
			this.comboSizes.Size = new System.Drawing.Size(56, 21);
			this.comboSizes.TabIndex = 1;
			this.comboSizes.SelectedIndexChanged += new System.EventHandler(this.comboSizes_SelectedIndexChanged);
			// 
			// btnB
			// 
			this.btnB.BackColor = System.Drawing.SystemColors.Control;
			this.btnB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnB.Image = ((System.Drawing.Image)(resources.GetObject("btnB.Image")));
			this.btnB.Location = new System.Drawing.Point(192, 0);
			this.btnB.Name = "btnB";
			this.btnB.Size = new System.Drawing.Size(20, 20);
			this.btnB.TabIndex = 2;
			this.btnB.TabStop = false;
			this.btnB.Click += new System.EventHandler(this.btnB_Click);
			// 
			// btnI
			// 
			this.btnI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnI.Image = ((System.Drawing.Image)(resources.GetObject("btnI.Image")));
			this.btnI.Location = new System.Drawing.Point(212, 0);
			this.btnI.Name = "btnI";
			this.btnI.Size = new System.Drawing.Size(20, 20);
			this.btnI.TabIndex = 3;
			this.btnI.TabStop = false;
			this.btnI.Click += new System.EventHandler(this.btnI_Click);
			// 
			// btnS
			// 
			this.btnS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnS.Image = ((System.Drawing.Image)(resources.GetObject("btnS.Image")));
			this.btnS.Location = new System.Drawing.Point(232, 0);
			this.btnS.Name = "btnS";
			this.btnS.Size = new System.Drawing.Size(20, 20);
			this.btnS.TabIndex = 4;
			this.btnS.TabStop = false;
			this.btnS.Click += new System.EventHandler(this.btnS_Click);
			// 
			// btnU
			// 
			this.btnU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnU.Image = ((System.Drawing.Image)(resources.GetObject("btnU.Image")));
			this.btnU.Location = new System.Drawing.Point(252, 0);
			this.btnU.Name = "btnU";
			this.btnU.Size = new System.Drawing.Size(20, 20);
			this.btnU.TabIndex = 5;
			this.btnU.TabStop = false;
			this.btnU.Click += new System.EventHandler(this.btnU_Click);
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(272, 0);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(20, 20);
			this.btnColor.TabIndex = 6;
			this.btnColor.TabStop = false;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnBullet
			// 
			this.btnBullet.Image = ((System.Drawing.Image)(resources.GetObject("btnBullet.Image")));
			this.btnBullet.Location = new System.Drawing.Point(292, 0);
			this.btnBullet.Name = "btnBullet";
			this.btnBullet.Size = new System.Drawing.Size(20, 20);
			this.btnBullet.TabIndex = 7;
			this.btnBullet.TabStop = false;
			this.btnBullet.Click += new System.EventHandler(this.btnBullet_Click);
			// 
			// btnIndentL
			// 
			this.btnIndentL.BackColor = System.Drawing.Color.Silver;
			this.btnIndentL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnIndentL.Location = new System.Drawing.Point(312, 0);
			this.btnIndentL.Name = "btnIndentL";
			this.btnIndentL.Size = new System.Drawing.Size(20, 20);
			this.btnIndentL.TabIndex = 8;
			this.btnIndentL.TabStop = false;
			this.btnIndentL.Text = "<";
			this.btnIndentL.Click += new System.EventHandler(this.btnIndentL_Click);
			// 
			// btnIndentR
			// 
			this.btnIndentR.BackColor = System.Drawing.Color.Silver;
			this.btnIndentR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnIndentR.Location = new System.Drawing.Point(332, 0);
			this.btnIndentR.Name = "btnIndentR";
			this.btnIndentR.Size = new System.Drawing.Size(20, 20);
			this.btnIndentR.TabIndex = 9;
			this.btnIndentR.TabStop = false;
			this.btnIndentR.Text = ">";
			this.btnIndentR.Click += new System.EventHandler(this.btnIndentR_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnLeft.Image")));
			this.btnLeft.Location = new System.Drawing.Point(352, 0);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(20, 20);
			this.btnLeft.TabIndex = 10;
			this.btnLeft.TabStop = false;
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			// 
			// btnCenter
			// 
			this.btnCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnCenter.Image")));
			this.btnCenter.Location = new System.Drawing.Point(372, 0);
			this.btnCenter.Name = "btnCenter";
			this.btnCenter.Size = new System.Drawing.Size(20, 20);
			this.btnCenter.TabIndex = 11;
			this.btnCenter.TabStop = false;
			this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
			// 
			// btnRight
			// 
			this.btnRight.Image = ((System.Drawing.Image)(resources.GetObject("btnRight.Image")));
			this.btnRight.Location = new System.Drawing.Point(392, 0);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(20, 20);
			this.btnRight.TabIndex = 12;
			this.btnRight.TabStop = false;
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			// 
			// menuFormatSep3
			// 
			this.menuFormatSep3.Index = 8;
			this.menuFormatSep3.Text = "-";
			// 
			// menuFormatSuperScript
			// 
			this.menuFormatSuperScript.Index = 2;
			this.menuFormatSuperScript.Text = "SuperScript";
			this.menuFormatSuperScript.Click += new System.EventHandler(this.menuFormatSuperScript_Click);
			// 
			// menuFormatSubScript
			// 
			this.menuFormatSubScript.Index = 3;
			this.menuFormatSubScript.Text = "SubScript";
			this.menuFormatSubScript.Click += new System.EventHandler(this.menuFormatSubScript_Click);
			// 
			// btnSuperScript
			// 
			this.btnSuperScript.Image = ((System.Drawing.Image)(resources.GetObject("btnSuperScript.Image")));
			this.btnSuperScript.Location = new System.Drawing.Point(412, 0);
			this.btnSuperScript.Name = "btnSuperScript";
			this.btnSuperScript.Size = new System.Drawing.Size(20, 20);
			this.btnSuperScript.TabIndex = 13;
			this.btnSuperScript.TabStop = false;
			this.btnSuperScript.Click += new System.EventHandler(this.btnSuperScript_Click);
			// 
			// btnSubScript
			// 
			this.btnSubScript.Image = ((System.Drawing.Image)(resources.GetObject("btnSubScript.Image")));
			this.btnSubScript.Location = new System.Drawing.Point(432, 0);
			this.btnSubScript.Name = "btnSubScript";
			this.btnSubScript.Size = new System.Drawing.Size(20, 20);
			this.btnSubScript.TabIndex = 14;
			this.btnSubScript.TabStop = false;
			this.btnSubScript.Click += new System.EventHandler(this.btnSubScript_Click);
			// 
			// ImGearARTRTFToolBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(452, 19);
			this.Controls.Add(this.btnSubScript);
			this.Controls.Add(this.btnSuperScript);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.btnCenter);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.btnIndentR);
			this.Controls.Add(this.btnIndentL);
			this.Controls.Add(this.btnBullet);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnU);
			this.Controls.Add(this.btnS);
			this.Controls.Add(this.btnI);
			this.Controls.Add(this.btnB);
			this.Controls.Add(this.comboSizes);
			this.Controls.Add(this.comboFonts);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "ImGearARTRTFToolBar";
			this.ShowInTaskbar = false;
			this.Text = "RTF Editor Tool";
			this.ResumeLayout(false);

		}
		#endregion

		#region File
		/// <summary>
		/// The whole file is read as UTF-8 text and assigned as Rtf, or as plain text when it is not
		/// RTF. A file that can't be read, for example one opened elsewhere, is reported and leaves
		/// the document as it was.
		/// </summary>
		private void menuFileOpen_Click(object sender, System.EventArgs e) 
		{
			OpenFileDialog dlg		= new OpenFileDialog();
			dlg.Filter				= "RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*";
			dlg.DefaultExt			= "*.rtf";
			dlg.FilterIndex		    = 1;
			dlg.RestoreDirectory	= true;

			if(dlg.ShowDialog()		== DialogResult.OK) 
			{
				string input = "";
				try 
				{
					if (System.IO.File.Exists(dlg.FileName)) 
					{
						using (System.IO.FileStream s = System.IO.File.Open(dlg.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None)) 
						{
							// The file is read in 1024-byte chunks.
							byte[] bFile = new byte[1024];
							System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);
							// One decoder for all chunks keeps a character split between two chunks whole.
							System.Text.Decoder decoder = encoding.GetDecoder();
							// GetMaxCharCount gives the most chars one full chunk can decode to,
							// so GetChars never runs out of room.
							char[] cFile = new char[encoding.GetMaxCharCount(bFile.Length)];

							int nRead;
							while ((nRead = s.Read(bFile, 0, bFile.Length)) > 0) 
							{
								input += new string(cFile, 0, decoder.GetChars(bFile, 0, nRead, cFile, 0));
							}
						}
					}
				}   
				catch (Exception ex)
				{ 
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				try 
				{
					m_RTFControl.Rtf = input;
				}
				catch (ArgumentException)
				{
					// Not RTF, as a file taken through All Files may be: it is loaded as plain text.
					m_RTFControl.Text = input;
				}
				// Loading replaces the text and its formatting, so the toolbar is refreshed as if
				// the selection had changed.
				RTFControl_SelectionChanged(sender, e);
			}
		}

		private void menuFileExit_Click(object sender, System.EventArgs e) 
		{
			// Hiding keeps the form, its control subscription and its state, so the same toolbar
			// can be shown again.
			Hide();
		}

		private void menuFileSaveAsRichText_Click(object sender, System.EventArgs e) 
		{
			SaveFileDialog	dlg	= new SaveFileDialog();
			dlg.DefaultExt		= "*.rtf";
			dlg.Filter			= "RTF Files|*.rtf";
			// Nothing is written when the dialog is cancelled or returns no file name.
			if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName.Length > 0)
				m_RTFControl.SaveFile(dlg.FileName, RichTextBoxStreamType.RichText);
		}

		private void menuFileSaveAsPlainText_Click(object sender, System.EventArgs e) 
		{
			SaveFileDialog	dlg	= new SaveFileDialog();
			dlg.DefaultExt		= "*.txt";
			dlg.Filter			= "TXT Files|*.txt";
			if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName.Length > 0)
				m_RTFControl.SaveFile(dlg.FileName, RichTextBoxStreamType.PlainText);
		}
		#endregion
		#region Font or Style
		private void menuFormatFont_Click(object sender, System.EventArgs e) 
		{
			FontDialog dlg = new FontDialog();
			// The dialog starts from the selection's family and size with the style reset to
			// Regular; a selection that mixes fonts leaves the dialog's own font.
			if (m_RTFControl.SelectionFont != null)
				dlg.Font = new System.Drawing.Font(m_RTFControl.SelectionFont, System.Drawing.FontStyle.Regular);
			if (dlg.ShowDialog()	== DialogResult.OK) 
				m_RTFControl.SelectionFont = dlg.Font;

			// Runs even when the dialog is cancelled, which just repaints the same state.
			UpdateFontsView();
		}
		#endregion
		#region Edit
		private void menuEditUndo_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.Undo();
		}

		private void menuEditRedo_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.Redo();
		}

		private void menuEditCut_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.Cut();
		}

		private void menuEditCopy_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.Copy();
		}

		private void menuEditPaste_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.Paste();
		}

		private void menuEditDelete_Click(object sender, System.EventArgs e) 
		{
			// The clipboard is left alone, and the deletion can be undone.
			m_RTFControl.SelectedText = "";
		}

		private void menuEditSelectAll_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectAll();
		}

		/// <summary>
		/// Searches from one past the given position so a repeated find moves beyond the current
		/// match, but not past the end of the text. Find returns -1 when nothing is found.
		/// </summary>
		int FindProc(InputBox Dlg, int StartPos)
		{
			return m_RTFControl.Find(Dlg.DlgText, Math.Min(StartPos + 1, m_RTFControl.TextLength), RichTextBoxFinds.None);
		}

		private void menuEditFind_Click(object sender, System.EventArgs e) 
		{
			// The selection's text pre-fills the prompt, and its start is passed together with
			// FindProc as the place to search from.
			int StartPos = m_RTFControl.SelectionStart;
			InputBox Dlg = new InputBox("Find", "Please enter text to find.", m_RTFControl.SelectedText, new InputBox.FindProc(FindProc), StartPos);
			Dlg.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			Dlg.Dispose();
		}
		#endregion
		#region Format
		private void menuFormatLeft_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectionAlignment = HorizontalAlignment.Left;

			UpdateFontsView();
		}

		private void menuFormatCenter_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectionAlignment = HorizontalAlignment.Center;

			UpdateFontsView();
		}

		private void menuFormatRight_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectionAlignment = HorizontalAlignment.Right;

			UpdateFontsView();
		}

		private void menuFormatIndentR_Click(object sender, System.EventArgs e) 
		{
			// Moves the selected paragraphs 20 units right; the Indent <- item and the < button
			// take off the same amount.
			m_RTFControl.SelectionIndent += 20;
		}

		private void menuFormatIndentL_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectionIndent -= 20;
		}

		private void menuFormatBullet_Click(object sender, System.EventArgs e) 
		{
			m_RTFControl.SelectionBullet = !m_RTFControl.SelectionBullet;

			UpdateFontsView();
		}

		/// <summary>
		/// UpdateFontsView does not touch menu check marks, so they are set from the selection each
		/// time the Format menu opens.
		/// </summary>
		private void menuFormat_Popup(object sender, System.EventArgs e) 
		{
			menuFormatBullet.Checked = m_RTFControl.SelectionBullet;
			menuFormatLeft.Checked = (m_RTFControl.SelectionAlignment == HorizontalAlignment.Left);
			menuFormatRight.Checked = (m_RTFControl.SelectionAlignment == HorizontalAlignment.Right);
			menuFormatCenter.Checked = (m_RTFControl.SelectionAlignment == HorizontalAlignment.Center);
			// A positive offset counts as superscript and a negative one as subscript, the same
			// test UpdateFontsView uses for the two buttons.
			menuFormatSuperScript.Checked = (m_RTFControl.SelectionCharOffset > 0);
			menuFormatSubScript.Checked = (m_RTFControl.SelectionCharOffset < 0);
		}

		/// <summary>
		/// Mirrors the selection into the controls: an active setting is shown as a flat blue
		/// button, an inactive one as a standard light gray button. The combos and the four style
		/// buttons are left as they were when SelectionFont is null.
		/// </summary>
		private void UpdateFontsView() 
		{
			//font
			if (m_RTFControl.SelectionFont != null) 
			{
				// The combos only show the selection's font here, so their SelectedIndexChanged
				// handlers leave the text alone while m_UpdatingView is set. A font name not in
				// the list gives -1, which clears the combo.
				m_UpdatingView = true;
				comboFonts.SelectedIndex = comboFonts.Items.IndexOf(m_RTFControl.SelectionFont.Name);
				// The size is rounded to the nearest whole point before lookup, so 10.5 gives 11
				// (index 3) and 9.75 gives 10; a size not in the list, such as 13, gives -1.
				comboSizes.SelectedIndex = comboSizes.Items.IndexOf(
					(int)(m_RTFControl.SelectionFont.Size + 0.5));
				m_UpdatingView = false;

				if (m_RTFControl.SelectionFont.Bold) 
				{
					btnB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					btnB.BackColor = Color.Blue;
				}
				else 
				{
					btnB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
					btnB.BackColor= Color.LightGray;
				}
				if (m_RTFControl.SelectionFont.Italic) 
				{
					btnI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					btnI.BackColor = Color.Blue;
				}
				else 
				{
					btnI.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
					btnI.BackColor= Color.LightGray;
				}
				if (m_RTFControl.SelectionFont.Strikeout) 
				{
					btnS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					btnS.BackColor = Color.Blue;
				}
				else 
				{
					btnS.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
					btnS.BackColor= Color.LightGray;
				}
				if (m_RTFControl.SelectionFont.Underline) 
				{
					btnU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					btnU.BackColor = Color.Blue;
				}
				else 
				{
					btnU.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
					btnU.BackColor= Color.LightGray;
				}
			}

			// The color button's background shows the selection color and is also the starting
			// color of the color dialog.
			btnColor.BackColor = m_RTFControl.SelectionColor;
			
			if (m_RTFControl.SelectionBullet) 
			{
				btnBullet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnBullet.BackColor = Color.Blue;
			}
			else 
			{
				btnBullet.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnBullet.BackColor= Color.LightGray;
			}
			if (m_RTFControl.SelectionAlignment == HorizontalAlignment.Left) 
			{
				btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnLeft.BackColor = Color.Blue;
			}
			else 
			{
				btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnLeft.BackColor= Color.LightGray;
			}
			if (m_RTFControl.SelectionAlignment == HorizontalAlignment.Center) 
			{
				btnCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnCenter.BackColor = Color.Blue;
			}
			else 
			{
				btnCenter.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnCenter.BackColor= Color.LightGray;
			}
			if (m_RTFControl.SelectionAlignment == HorizontalAlignment.Right) 
			{
				btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnRight.BackColor = Color.Blue;
			}
			else 
			{
				btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnRight.BackColor= Color.LightGray;
			}
			if (m_RTFControl.SelectionCharOffset > 0) 
			{
				btnSuperScript.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnSuperScript.BackColor = Color.Blue;
			}
			else 
			{
				btnSuperScript.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnSuperScript.BackColor= Color.LightGray;
			}
			if (m_RTFControl.SelectionCharOffset < 0) 
			{
				btnSubScript.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btnSubScript.BackColor = Color.Blue;
			}
			else 
			{
				btnSubScript.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				btnSubScript.BackColor= Color.LightGray;
			}
		}

		/// <summary>
		/// Shrinks a size to two thirds for raised or lowered text, so 12 points becomes 8.
		/// </summary>
		static private float ToScriptSize(float FontSize)
		{
			return (FontSize * 2.0f / 3.0f);
		}

		/// <summary>
		/// Undoes ToScriptSize by scaling by three halves, so 8 points becomes 12.
		/// </summary>
		static private float FromScriptSize(float FontSize)
		{
			return (FontSize * 3.0f / 2.0f);
		}
		#endregion

		/// <summary>
		/// Character offsets set on script text: positive raises it above the baseline and negative
		/// lowers it.
		/// </summary>
		const int RTF_SUPERSCRIPT_OFFSET = 6;
		const int RTF_SUBSCRIPT_OFFSET = -6;

		private void RTFControl_SelectionChanged(object sender, System.EventArgs e) 
		{
			UpdateFontsView();
		}

		private void comboFonts_SelectedIndexChanged(object sender, System.EventArgs e) 
		{
			// Set only while UpdateFontsView is filling the combos, so showing a font never
			// reapplies it to the text.
			if (m_UpdatingView)
				return;
			// A null SelectionFont means no single font, so 10 points and Regular are used as the
			// fallbacks.
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle fFontStyle	= (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			try 
			{
				// When no size is chosen comboSizes.Text is empty and the fallback size is used;
				// otherwise the chosen int item is parsed back.
				m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), fFontStyle);
			} 
			catch (ArgumentException)
			{
				// The Font constructor throws ArgumentException for a family that lacks the
				// requested style; the only retry adds Italic, and when Italic is already in the
				// style nothing is changed.
				if((fFontStyle & System.Drawing.FontStyle.Italic) != System.Drawing.FontStyle.Italic)
				{
					m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), fFontStyle | System.Drawing.FontStyle.Italic );
				}
			}

			UpdateFontsView();
		}

		private void comboSizes_SelectedIndexChanged(object sender, System.EventArgs e) 
		{
			if (m_UpdatingView)
				return;
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle fFontStyle	= (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			// Builds the font from the family combo, the chosen size and the selection's style, or
			// the fallbacks when the selection has mixed fonts.
			m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), fFontStyle);

			UpdateFontsView();
		}

		private void btnB_Click(object sender, System.EventArgs e) 
		{
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle style = (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			// Subtracting the flag only runs when its bit is set, so it clears just that bit:
			// Bold|Italic (3) minus Bold (1) leaves Italic (2).
			if ((style & System.Drawing.FontStyle.Bold) != 0)
				style -= (int) System.Drawing.FontStyle.Bold;
			else
				style |= System.Drawing.FontStyle.Bold;
			m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), style);

			UpdateFontsView();
		}

		private void btnI_Click(object sender, System.EventArgs e) 
		{
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle fFontStyle	= (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			// Same toggle as Bold, but the new font is built inside the same try and Italic retry
			// used by the family combo.
			if ((fFontStyle & System.Drawing.FontStyle.Italic) != 0)
				fFontStyle -= (int) System.Drawing.FontStyle.Italic;
			else
				fFontStyle |= System.Drawing.FontStyle.Italic;

			try 
			{
				m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), fFontStyle);
			} 
			catch (ArgumentException)
			{
				if((fFontStyle & System.Drawing.FontStyle.Italic) != System.Drawing.FontStyle.Italic)
				{
					m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), fFontStyle | System.Drawing.FontStyle.Italic );
				}
			}

			UpdateFontsView();
		}

		private void btnS_Click(object sender, System.EventArgs e) 
		{
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle style = (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			// Strikeout is toggled the same way as Bold and the font is rebuilt from the combos.
			if ((style & System.Drawing.FontStyle.Strikeout) != 0)
				style -= (int) System.Drawing.FontStyle.Strikeout;
			else
				style |= System.Drawing.FontStyle.Strikeout;
			m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), style);

			UpdateFontsView();
		}

		private void btnU_Click(object sender, System.EventArgs e) 
		{
			float fFontSize			= (m_RTFControl.SelectionFont == null) ? 10 : m_RTFControl.SelectionFont.Size;
			System.Drawing.FontStyle style = (m_RTFControl.SelectionFont == null) ? System.Drawing.FontStyle.Regular : m_RTFControl.SelectionFont.Style;
			// Underline is toggled the same way as Bold and the font is rebuilt from the combos.
			if ((style & System.Drawing.FontStyle.Underline) != 0)
				style -= (int) System.Drawing.FontStyle.Underline;
			else
				style |= System.Drawing.FontStyle.Underline;
			m_RTFControl.SelectionFont = new System.Drawing.Font(comboFonts.Text, (comboSizes.Text == "")? fFontSize : int.Parse(comboSizes.Text), style);

			UpdateFontsView();
		}

		private void btnColor_Click(object sender, System.EventArgs e) 
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = btnColor.BackColor;
			// SelectionColor only changes on OK; the view is refreshed either way.
			if (dlg.ShowDialog()	== DialogResult.OK) 
				m_RTFControl.SelectionColor = dlg.Color;

			UpdateFontsView();
		}

		/// <summary>
		/// The toolbar buttons from here on forward to the Format menu handlers, so a button and
		/// its menu item behave the same.
		/// </summary>
		private void btnBullet_Click(object sender, System.EventArgs e) 
		{
			menuFormatBullet_Click(sender, e);
		}

		private void btnIndentL_Click(object sender, System.EventArgs e) 
		{
			menuFormatIndentL_Click(sender, e);
		}

		private void btnIndentR_Click(object sender, System.EventArgs e) 
		{
			menuFormatIndentR_Click(sender, e);
		}

		private void btnLeft_Click(object sender, System.EventArgs e) 
		{
			menuFormatLeft_Click(sender, e);
		}

		private void btnCenter_Click(object sender, System.EventArgs e) 
		{
			menuFormatCenter_Click(sender, e);
		}

		private void btnRight_Click(object sender, System.EventArgs e) 
		{
			menuFormatRight_Click(sender, e);
		}

		private void menuFormatSuperScript_Click(object sender, System.EventArgs e)
		{
			// A selection that mixes fonts has no one size to scale, so it is left as it is.
			if (m_RTFControl.SelectionFont == null)
				return;
			// Any nonzero offset, superscript or subscript, is cleared and the size scaled back
			// up; for example subscript text at 8 points becomes plain 12-point text, not
			// superscript.
			if (m_RTFControl.SelectionCharOffset == 0)
			{
				m_RTFControl.SelectionCharOffset = RTF_SUPERSCRIPT_OFFSET;
				// The offset is set before the font so the new size applies to the same selection;
				// 12-point text becomes 8-point raised text.
				m_RTFControl.SelectionFont = new System.Drawing.Font(m_RTFControl.SelectionFont.Name, ToScriptSize(m_RTFControl.SelectionFont.Size), m_RTFControl.SelectionFont.Style);
			}
			else
			{
				m_RTFControl.SelectionCharOffset = 0;
				m_RTFControl.SelectionFont = new System.Drawing.Font(m_RTFControl.SelectionFont.Name, FromScriptSize(m_RTFControl.SelectionFont.Size), m_RTFControl.SelectionFont.Style);
			}

			UpdateFontsView();
		}

		private void menuFormatSubScript_Click(object sender, System.EventArgs e)
		{
			// A selection that mixes fonts has no one size to scale, so it is left as it is.
			if (m_RTFControl.SelectionFont == null)
				return;
			// Mirrors the superscript handler with a negative offset: an offset of 0 becomes
			// subscript at two thirds size, and any other offset is cleared and the size scaled by
			// three halves.
			if (m_RTFControl.SelectionCharOffset == 0)
			{
				m_RTFControl.SelectionCharOffset = RTF_SUBSCRIPT_OFFSET;
				m_RTFControl.SelectionFont = new System.Drawing.Font(m_RTFControl.SelectionFont.Name, ToScriptSize(m_RTFControl.SelectionFont.Size), m_RTFControl.SelectionFont.Style);
			}
			else
			{
				m_RTFControl.SelectionCharOffset = 0;
				m_RTFControl.SelectionFont = new System.Drawing.Font(m_RTFControl.SelectionFont.Name, FromScriptSize(m_RTFControl.SelectionFont.Size), m_RTFControl.SelectionFont.Style);
			}

			UpdateFontsView();
		}

		private void btnSuperScript_Click(object sender, System.EventArgs e) 
		{
			menuFormatSuperScript_Click(sender, e);
		}

		private void btnSubScript_Click(object sender, System.EventArgs e) 
		{
			menuFormatSubScript_Click(sender, e);
		}

		// The rich text control being edited
		private ImGearARTRichTextControl m_RTFControl = null;
		// Set while UpdateFontsView shows the selection's font in the combos
		private bool m_UpdatingView = false;
	}
}
