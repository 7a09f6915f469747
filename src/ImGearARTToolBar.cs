/*
 * Builds a floating tool window of annotation-tool buttons and reports which mark type the user
 * picks. The constructor, SetButtonVisible and the two mode radio buttons all go through
 * InitLayout. InitLayout runs the ART 3.0 or ART 2.0 layout, which places each visible button on a
 * two-column grid of 24-pixel cells and resizes the form to fit. Each click handler writes the
 * public Button field, plus UserType for the extra buttons built from the mark controllers'
 * toolbar info, then calls NotifySelect if a host assigned it. Key presses are passed on to the
 * owner form so its shortcuts still fire while the toolbar has focus.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace ImageGear.ART.Forms
{
	/// <summary>
	/// A fixed tool window that is kept off the taskbar. KeyPreview is on, so the form-level key
	/// handlers see each key before the focused button does.
	/// </summary>
	public class ImGearARTToolBar : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radART2;
        internal System.Windows.Forms.RadioButton radART3;
        private System.Windows.Forms.ToolTip ttToolTip;
        private System.Windows.Forms.Button btnLEGArrow;
        public System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnText;
        private System.Windows.Forms.Button btnAudio;
        private System.Windows.Forms.Button btnHotSpot;
        private System.Windows.Forms.Button btnRuler;
        private System.Windows.Forms.Button btnProtractor;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnEncryption;
        private System.Windows.Forms.Button btnButton;
        private System.Windows.Forms.Button btnFreehand;
        private System.Windows.Forms.Button btnPolygon;
        private System.Windows.Forms.Button btnLine;
        private System.Windows.Forms.Button btnEllipse;
        private System.Windows.Forms.Button btnRectangle;
        private System.Windows.Forms.Button btnPolyline;
        private System.Windows.Forms.Button btnLEGPinUpText;
        private System.Windows.Forms.Button btnLEGTypedText;
        private System.Windows.Forms.Button btnLEGTextStamp;
        private System.Windows.Forms.Button btnLEGTextFromFile;
        private System.Windows.Forms.Button btnLEGRedaction;
        private System.Windows.Forms.Button btnLEGImageEmb;
        private System.Windows.Forms.Button btnLEGHollowRect;
        private System.Windows.Forms.Button btnLEGHollowPolygon;
        private System.Windows.Forms.Button btnLEGHollowEllipse;
        private System.Windows.Forms.Button btnLEGHighlighter;
        private System.Windows.Forms.Button btnLEGFilledRect;
        private System.Windows.Forms.Button btnLEGFilledPolygon;
        private System.Windows.Forms.Button btnLEGFilledEllipse;
        private System.Windows.Forms.Button btnLEGAttachANote;
        private System.Windows.Forms.Button btnLEGImageRef;
        private System.Windows.Forms.Button btnRichText;
        private System.Windows.Forms.Button btnPoint;
        private System.Windows.Forms.Button btnCurve;
        private System.Windows.Forms.Button btnPolyRuler;
        /// <summary>
        /// Buttons created at run time for mark controllers that supply toolbar info, each mapped
        /// to the user type string copied into UserType on click. The map is filled on the first
        /// ART 3.0 layout that finds any such controller.
        /// </summary>
        private Dictionary<Button, string> userButtons = new Dictionary<Button, string>();

		/// <summary>
		/// Current tool. ImGearARTMarkNone means selection mode.
		/// </summary>
		public ImGearARTMarkType Button = ImGearARTMarkType.ImGearARTMarkNone;
        /// <summary>
        /// Says which extra user tool was chosen when Button is ImGearARTMarkUser. Every built-in
        /// button handler resets it to an empty string.
        /// </summary>
        public string UserType = "";

        /// <summary>
        /// Typed wrapper over DictionaryBase that holds per-mark-type visibility overrides.
        /// IsButtonVisible treats a mark type with no entry as visible.
        /// </summary>
        private class ButtonVisibility : DictionaryBase
        {
            public bool this[ImGearARTMarkType key]
            {
                // Unboxes the stored value, so reading a key that was never set throws instead of
                // returning false. Callers go through IsButtonVisible, which checks Contains
                // first.
                get { return (bool)(this.Dictionary[key]); }
                // Adds the key or overwrites an existing entry, whereas Add throws on a duplicate
                // key.
                set { this.Dictionary[key] = value; }
            }

            public ICollection Keys
            {
                get { return this.Dictionary.Keys; }
            }

            public ICollection Values
            {
                get { return this.Dictionary.Values; }
            }

            public void Add(ImGearARTMarkType key, bool value)
            {
                this.Dictionary.Add(key, value);
            }

            public bool Contains(ImGearARTMarkType key)
            {
                return this.Dictionary.Contains(key);
            }

            public void Remove(ImGearARTMarkType key)
            {
                this.Dictionary.Remove(key);
            }
        }
        
        /// <summary>
        /// Empty at start, so every button is visible until SetButtonVisible records an override.
        /// </summary>
        private ButtonVisibility buttonVisibility = new ButtonVisibility();
        /// <summary>
        /// Picks whether InitLayout runs InitART30 or InitART20. It is set by the constructor and
        /// by the two mode radio buttons.
        /// </summary>
        private ImGearARTToolBarModes ArtMode = ImGearARTToolBarModes.ART30;

		public delegate void DelegateSelect(ImGearARTMarkType button);
		/// <summary>
		/// Called with the new tool each time a toolbar button is clicked; null means no host is
		/// listening.
		/// </summary>
		public               DelegateSelect  NotifySelect=null;

		/// <summary>
		/// Delegate shapes for mark lifecycle hooks: each receives the page and the mark, and the
		/// modify hook also gets the reason.
		/// </summary>
		public delegate void DelegatePreCreateMark(ImGearARTPage page, ImGearARTMark mark);
		public               DelegatePreCreateMark  NotifyPreCreateMark=null;
		
		public delegate void DelegateCreateMark(ImGearARTPage page, ImGearARTMark mark);
		public               DelegateCreateMark  NotifyCreateMark=null;
		
		public delegate void DelegateModifyMark(ImGearARTPage page, ImGearARTMark mark, ImGearARTModifyReason reason);
		public               DelegateModifyMark  NotifyModifyMark=null;
		
		public delegate void DelegateDeleteMark(ImGearARTPage page, ImGearARTMark mark);
		public               DelegateDeleteMark  NotifyDeleteMark=null;
		
        /// <summary>
		/// Constructor for the ImGearARTToolbar
		/// </summary>
		/// <param name="mode">ART3.0 or ART2.0 modes</param>
		public ImGearARTToolBar(ImGearARTToolBarModes mode) {
			// Must run first, because it creates every control that the tooltip calls and
			// InitLayout below touch.
			InitializeComponent();

			// The freehand tooltip set in this list is replaced by whichever layout method runs,
			// since each one sets its own wording.
			ttToolTip.SetToolTip(btnSelect	      , "Select Annotations");
			ttToolTip.SetToolTip(btnText	      , "Text");
			ttToolTip.SetToolTip(btnLine	      , "Line");
			ttToolTip.SetToolTip(btnFreehand      , "Freehand Polyline");
			ttToolTip.SetToolTip(btnPoint		  , "Point");
			ttToolTip.SetToolTip(btnCurve		  , "Curve");		
			ttToolTip.SetToolTip(btnRectangle     , "Rectangle");
			ttToolTip.SetToolTip(btnEllipse       , "Ellipse");
			ttToolTip.SetToolTip(btnPolyline      , "Polyline");
			ttToolTip.SetToolTip(btnPolygon       , "Polygon");
			ttToolTip.SetToolTip(btnAudio	      , "Audio");
			ttToolTip.SetToolTip(btnImage	      , "Image");

			ttToolTip.SetToolTip(btnRuler	      , "Ruler");
			ttToolTip.SetToolTip(btnPolyRuler	  , "Polyline Ruler");
			ttToolTip.SetToolTip(btnProtractor    , "Protractor");
			ttToolTip.SetToolTip(btnEncryption    , "Encryption");
			ttToolTip.SetToolTip(btnButton	      , "Button");
			ttToolTip.SetToolTip(btnLEGPinUpText  , "Pin-Up Text");
			ttToolTip.SetToolTip(btnRichText      , "Rich Text");
			ttToolTip.SetToolTip(btnLEGFilledRect , "Filled Rectangle");
			ttToolTip.SetToolTip(btnLEGHollowRect , "Hollow Rectangle");
			ttToolTip.SetToolTip(btnLEGFilledEllipse, "Filled Ellipse");
			ttToolTip.SetToolTip(btnLEGHollowEllipse, "Hollow Ellipse");
			ttToolTip.SetToolTip(btnLEGFilledPolygon, "Filled Polygon");
			ttToolTip.SetToolTip(btnLEGHollowPolygon, "Hollow Polygon");
			ttToolTip.SetToolTip(btnLEGArrow	  , "Arrow");
			ttToolTip.SetToolTip(btnLEGHighlighter, "Highlighter");
			ttToolTip.SetToolTip(btnLEGTypedText  , "Typed Text");
			ttToolTip.SetToolTip(btnLEGTextStamp  , "Text Stamp");
			ttToolTip.SetToolTip(btnLEGAttachANote, "Attach a Note");
			ttToolTip.SetToolTip(btnLEGTextFromFile, "Text from File");
			ttToolTip.SetToolTip(btnLEGImageEmb   , "Embedded Image");
			ttToolTip.SetToolTip(btnLEGImageRef   , "Image Reference");
			ttToolTip.SetToolTip(btnLEGRedaction  , "Redaction");
			ttToolTip.SetToolTip(btnHotSpot       , "Hot Spot");
			

			ttToolTip.SetToolTip(radART2		  , "ToolBar set options");
			ttToolTip.SetToolTip(radART3          , "ToolBar set options");

			// Stored before InitLayout so the first layout matches the requested mode and checks
			// the matching radio button.
			ArtMode = mode;

			InitLayout();

		}
		
		/// <summary>
		/// Records the override and lays the toolbar out again at once in the current mode, so the
		/// remaining buttons close up the gap. The relayout also resets the current tool to
		/// selection mode.
		/// </summary>
		public void SetButtonVisible(ImGearARTMarkType markType, bool visible) {

			buttonVisibility[markType] = visible;
			InitLayout();
		}

		/// <summary>
		/// Returns true for any mark type never passed to SetButtonVisible.
		/// </summary>
		public bool IsButtonVisible(ImGearARTMarkType markType) {
            if (buttonVisibility.Contains(markType))
				return buttonVisibility[markType];
			else
				return true;
		}


        /// <summary>
        /// Shows or hides a button by its mark type's visibility and, if shown, places it in grid
        /// slot tabIndex + 1, where slot 0 is the Select button. It returns whether the button was
        /// shown, so callers advance their slot counter only for visible buttons and hidden ones
        /// leave no gap.
        /// </summary>
        bool SetButtonPosition(Button Btn, ImGearARTMarkType MarkType, int tabIndex)
        {
            bool visible = IsButtonVisible(MarkType);
            Btn.Visible = visible;
            if (visible)
            {
                int i, col, row;

                // Odd slots go to the right column (x 32) and even slots to the left (x 8); each
                // pair of slots shares a 24-pixel row. Example: tabIndex 0 gives slot 1 at (32, 8)
                // beside Select, and tabIndex 3 gives slot 4 at (8, 56).
                i   = tabIndex + 1;
                col = 8 + 24 * (i % 2);
                row = 8 + 24 * (i / 2);

                // Tab order follows the slot number, so it matches the visual order of the
                // laid-out buttons.
                Btn.TabIndex = i;
                Btn.Location = new System.Drawing.Point(col, row);
            }
            return visible;
        }

		/// <summary>
		/// Runs exactly one layout method for the two modes it checks; any other ArtMode value
		/// leaves the layout as it is.
		/// </summary>
		private void InitLayout()
		{
			if(ArtMode == ImGearARTToolBarModes.ART30)
				InitART30();

			if(ArtMode == ImGearARTToolBarModes.ART20)
				InitART20();
		}
		/// <summary>
		/// Lays out the ART 3.0 set: the standard tools, then the extra user buttons, with every
		/// LEG button hidden. After each step, i equals the last slot used.
		/// </summary>
		private void InitART30(){
            int i = 0;
			this.Text = "ART 3.0";
			
			// Select
			btnSelect.Location = new System.Drawing.Point(8, 8);
            // Select is fixed at slot 0 and is never hidden, whatever its visibility entry says.
            btnSelect.TabIndex = i;

			// Text
			if (SetButtonPosition(btnText, ImGearARTMarkType.ImGearARTMarkText,        i)) i++;

            // Vector
            if (SetButtonPosition(btnLine, ImGearARTMarkType.ImGearARTMarkLine, i)) i++;
            if (SetButtonPosition(btnFreehand, ImGearARTMarkType.ImGearARTMarkFreehand, i)) i++;
			if (SetButtonPosition(btnPoint		, ImGearARTMarkType.ImGearARTMarkRubberStampPoint  , i)) i++;
			if (SetButtonPosition(btnCurve		, ImGearARTMarkType.ImGearARTMarkRubberStampCurve  , i)) i++;
            if (SetButtonPosition(btnRectangle, ImGearARTMarkType.ImGearARTMarkRectangle, i)) i++;
            if (SetButtonPosition(btnEllipse, ImGearARTMarkType.ImGearARTMarkEllipse, i)) i++;
            if (SetButtonPosition(btnPolygon, ImGearARTMarkType.ImGearARTMarkPolygon, i)) i++;
			if (SetButtonPosition(btnPolyline	, ImGearARTMarkType.ImGearARTMarkPolyline, i)) i++;
            
            // Media
            if (SetButtonPosition(btnAudio, ImGearARTMarkType.ImGearARTMarkAudio, i)) i++;
			if (SetButtonPosition(btnImage		, ImGearARTMarkType.ImGearARTMarkImage             , i)) i++;

            // Target
            if (SetButtonPosition(btnRuler, ImGearARTMarkType.ImGearARTMarkRuler, i)) i++;
            if (SetButtonPosition(btnPolyRuler, ImGearARTMarkType.ImGearARTMarkPolylineRuler, i)) i++;
            if (SetButtonPosition(btnProtractor, ImGearARTMarkType.ImGearARTMarkProtractor, i)) i++;
            
            // WorkFlow
            if (SetButtonPosition(btnEncryption, ImGearARTMarkType.ImGearARTMarkEncryption, i)) i++;
            if (SetButtonPosition(btnButton, ImGearARTMarkType.ImGearARTMarkButton, i)) i++;
			if (SetButtonPosition(btnHotSpot	, ImGearARTMarkType.ImGearARTMarkHotSpot           , i)) i++;
			if (SetButtonPosition(btnRichText	, ImGearARTMarkType.ImGearARTMarkRichText          , i)) i++;

            // User buttons are built only the first time. Later layouts reuse the same instances,
            // so repeated mode switches or visibility changes add no duplicate controls or click
            // handlers.
            if (userButtons.Count == 0)
            {
                foreach (var Ctrl in ImGearARTFormsMarkController.MarkEditControllers)
                {                    
                    // Controllers without toolbar info get no button.
                    var bi = Ctrl.Value.ToolbarInfo;
                    if (bi != null)
                    {
                        System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                        btn.Image = bi.Image;
                        // Added to the form's controls so it is displayed with the others. It
                        // stays in Controls in ART 2.0 too, where it is only hidden.
                        Controls.Add(btn);
                        ttToolTip.SetToolTip(btn, bi.Tooltip);
                        btn.Size = new Size(24, 24);
                        // All user buttons share the ImGearARTMarkUser visibility key, so hiding
                        // that type hides every one of them together.
                        if (SetButtonPosition(btn, ImGearARTMarkType.ImGearARTMarkUser, i)) i++;
                        btn.Click += new EventHandler(button_Click);
                        userButtons.Add(btn, bi.UserType);
                    }
                }
            }
            else
            {                
                foreach (KeyValuePair<Button, string> bt in userButtons)
                {
                    if (SetButtonPosition(bt.Key, ImGearARTMarkType.ImGearARTMarkUser, i)) i++;
                }
            }

            // LEG Tools (Separate for legacy code)
            btnLEGArrow.Visible = false;
            // LEG buttons are hidden unconditionally in this mode, ignoring any visibility
            // override, and take no slot.
            btnLEGFilledRect.Visible = false;
            btnLEGHollowRect.Visible = false;
            btnLEGFilledEllipse.Visible = false;
            btnLEGHollowEllipse.Visible = false;
            btnLEGFilledPolygon.Visible = false;
            btnLEGHollowPolygon.Visible = false;

            btnLEGRedaction.Visible = false;
			btnLEGHighlighter.Visible = false; 

            btnLEGTypedText.Visible = false;
			btnLEGTextStamp.Visible = false;
			btnLEGAttachANote.Visible = false;
			btnLEGTextFromFile.Visible = false; 

            btnLEGImageEmb.Visible = false;
			btnLEGImageRef.Visible = false;

			btnLEGPinUpText.Visible = false;

			// If i is even, the last slot sits alone in the left column, and bumping i to odd
			// makes (i + 1) / 2 count that half-filled row. Example with every standard button
			// visible and no user buttons: i ends at 18 and becomes 19, so row = 8 + 24 * 10 =
			// 248, just below the tenth button row.
			if(i%2 == 0) 
				i++;

			// row is the first free y below the buttons. The radio buttons sit 8 and 24 pixels
			// lower, and the form's height adds another 48 pixels below the second one.
			int row = 8+24*((i+1)/2);

			// Setting Checked here keeps the radio pair in step with ArtMode when the layout came
			// from the constructor or SetButtonVisible rather than a radio click.
			radART3.Checked  = true;
			radART3.Location = new System.Drawing.Point(8,  row+8);
			radART2.Checked  = false;
			radART2.Location = new System.Drawing.Point(8,  row+24);
			
            this.Size = new System.Drawing.Size(70, row+24+48);

			// ART 3.0 wording for the freehand tool; InitART20 gives the same button a different
			// label.
			ttToolTip.SetToolTip(btnFreehand, "Freehand Polyline");
			btnSelect.Focus();
			// Every relayout drops back to selection mode without calling NotifySelect, so a host
			// that follows the tool only through NotifySelect is not told of this reset.
			Button = ImGearARTMarkType.ImGearARTMarkNone;
		}
	

        /// <summary>
        /// Shared click handler for every user button. The sender's dictionary entry supplies
        /// UserType, which tells the host which user tool ImGearARTMarkUser means; it is set before
        /// NotifySelect fires, so a listener can read it.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            Button = ImGearARTMarkType.ImGearARTMarkUser;
            UserType = userButtons[(Button)sender];            
            if (NotifySelect != null)
                NotifySelect(Button);
        }

		/// <summary>
		/// Lays out the ART 2.0 set. Text, rectangle, ellipse, polygon, image and polyline ruler
		/// are hidden whatever their overrides say, the LEG buttons take grid slots, and user
		/// buttons are hidden outright.
		/// </summary>
		private void InitART20(){
            int i = 0;
			this.Text = "ART 2.0";
			
			// Select
			btnSelect.Location = new System.Drawing.Point(8, 8);
            btnSelect.TabIndex = i;

			// Text
			btnText.Visible = false; i++;

			// Vector
			if (SetButtonPosition(btnLine, ImGearARTMarkType.ImGearARTMarkLine, i)) i++;
			// The text slot is counted even though btnText is hidden, so slot 1 beside Select
			// stays empty. When both are visible, Line lands in slot 2 at (8, 32) and Freehand in
			// slot 3 at (32, 32).
			if (SetButtonPosition(btnFreehand, ImGearARTMarkType.ImGearARTMarkFreehand, i)) i++;
			if (SetButtonPosition(btnPoint, ImGearARTMarkType.ImGearARTMarkRubberStampPoint, i)) i++;
			if (SetButtonPosition(btnCurve, ImGearARTMarkType.ImGearARTMarkRubberStampCurve, i)) i++;

			// These are hidden directly rather than through SetButtonPosition, so they ignore
			// visibility overrides and take no slot.
			btnRectangle.Visible = false;
			btnEllipse.Visible = false; 
			if (SetButtonPosition(btnLEGArrow, ImGearARTMarkType.ImGearARTMarkLEGArrow, i)) i++;
			btnPolygon.Visible = false;
			if (SetButtonPosition(btnPolyline, ImGearARTMarkType.ImGearARTMarkPolyline, i)) i++;

            // LEG Tools (Separate for legacy code)
            if (SetButtonPosition(btnLEGFilledRect, ImGearARTMarkType.ImGearARTMarkLEGFilledRectangle, i)) i++;
			if (SetButtonPosition(btnLEGHollowRect, ImGearARTMarkType.ImGearARTMarkLEGHollowRectangle, i)) i++;
			if (SetButtonPosition(btnLEGFilledEllipse, ImGearARTMarkType.ImGearARTMarkLEGFilledEllipse, i)) i++;
			if (SetButtonPosition(btnLEGHollowEllipse, ImGearARTMarkType.ImGearARTMarkLEGHollowEllipse, i)) i++;
			if (SetButtonPosition(btnLEGFilledPolygon, ImGearARTMarkType.ImGearARTMarkLEGFilledPolygon, i)) i++;
			if (SetButtonPosition(btnLEGHollowPolygon, ImGearARTMarkType.ImGearARTMarkLEGHollowPolygon, i)) i++;

            if (SetButtonPosition(btnLEGRedaction, ImGearARTMarkType.ImGearARTMarkLEGRedaction, i)) i++;
			if (SetButtonPosition(btnLEGHighlighter, ImGearARTMarkType.ImGearARTMarkLEGHighlighter, i)) i++;

            if (SetButtonPosition(btnLEGTypedText, ImGearARTMarkType.ImGearARTMarkLEGTypedText, i)) i++;
			if (SetButtonPosition(btnLEGTextStamp, ImGearARTMarkType.ImGearARTMarkLEGTextStamp, i)) i++;
			if (SetButtonPosition(btnLEGAttachANote, ImGearARTMarkType.ImGearARTMarkLEGAttachANote, i)) i++;
			if (SetButtonPosition(btnLEGTextFromFile, ImGearARTMarkType.ImGearARTMarkLEGTextFromFile, i)) i++;

            // Media
            if (SetButtonPosition(btnAudio, ImGearARTMarkType.ImGearARTMarkAudio, i)) i++;
			btnImage.Visible = false;
			if (SetButtonPosition(btnLEGPinUpText, ImGearARTMarkType.ImGearARTMarkLEGPinUpText, i)) i++;
			if (SetButtonPosition(btnLEGImageEmb, ImGearARTMarkType.ImGearARTMarkLEGImageEmb, i)) i++;
			if (SetButtonPosition(btnLEGImageRef, ImGearARTMarkType.ImGearARTMarkLEGImageRef, i)) i++;
			
            // Target
            if (SetButtonPosition(btnRuler, ImGearARTMarkType.ImGearARTMarkRuler, i)) i++;
			btnPolyRuler.Visible = false;
			if (SetButtonPosition(btnProtractor, ImGearARTMarkType.ImGearARTMarkProtractor, i)) i++;
			
            // WorkFlow
            if (SetButtonPosition(btnEncryption, ImGearARTMarkType.ImGearARTMarkEncryption, i)) i++;
			if (SetButtonPosition(btnButton, ImGearARTMarkType.ImGearARTMarkButton, i)) i++;
			if (SetButtonPosition(btnHotSpot, ImGearARTMarkType.ImGearARTMarkHotSpot, i)) i++;
			if (SetButtonPosition(btnRichText, ImGearARTMarkType.ImGearARTMarkRichText, i)) i++;
            // User buttons stay in Controls but are hidden in this mode. Going back to ART 3.0
            // shows them again through the reuse branch in InitART30.
            if (userButtons.Count > 0)
            {
                foreach (KeyValuePair<Button, string> bt in userButtons)
                {
                    bt.Key.Visible = false;
                }
            }
            // Same row rounding as in InitART30.
            if (i%2 == 0) 
				i++;

			int row = 8+24*((i+1)/2);

			radART3.Checked  = false;
			radART3.Location = new System.Drawing.Point(8, row+8);
			radART2.Checked  = true;
			radART2.Location = new System.Drawing.Point(8, row+24);

			this.Size = new System.Drawing.Size(70, row+24+48);		
		
			// Same button, ART 2.0 wording.
			ttToolTip.SetToolTip(btnFreehand, "Freehand Line");
			btnSelect.Focus();
			Button = ImGearARTMarkType.ImGearARTMarkNone;
		}

		/// <summary>
		/// When disposing is true the form is only hidden and base disposal is skipped; base
		/// Dispose runs only when disposing is false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				Hide();
			}
			else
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImGearARTToolBar));
            this.radART2 = new System.Windows.Forms.RadioButton();
            this.radART3 = new System.Windows.Forms.RadioButton();
            this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnLEGArrow = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnText = new System.Windows.Forms.Button();
            this.btnAudio = new System.Windows.Forms.Button();
            this.btnHotSpot = new System.Windows.Forms.Button();
            this.btnRuler = new System.Windows.Forms.Button();
            this.btnRichText = new System.Windows.Forms.Button();
            this.btnProtractor = new System.Windows.Forms.Button();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnEncryption = new System.Windows.Forms.Button();
            this.btnButton = new System.Windows.Forms.Button();
            this.btnFreehand = new System.Windows.Forms.Button();
            this.btnPolygon = new System.Windows.Forms.Button();
            this.btnLine = new System.Windows.Forms.Button();
            this.btnEllipse = new System.Windows.Forms.Button();
            this.btnRectangle = new System.Windows.Forms.Button();
            this.btnPolyline = new System.Windows.Forms.Button();
            this.btnLEGPinUpText = new System.Windows.Forms.Button();
            this.btnLEGTypedText = new System.Windows.Forms.Button();
            this.btnLEGTextStamp = new System.Windows.Forms.Button();
            this.btnLEGTextFromFile = new System.Windows.Forms.Button();
            this.btnLEGRedaction = new System.Windows.Forms.Button();
            this.btnLEGImageEmb = new System.Windows.Forms.Button();
            this.btnLEGHollowRect = new System.Windows.Forms.Button();
            this.btnLEGHollowPolygon = new System.Windows.Forms.Button();
            this.btnLEGHollowEllipse = new System.Windows.Forms.Button();
            this.btnLEGHighlighter = new System.Windows.Forms.Button();
            this.btnLEGFilledRect = new System.Windows.Forms.Button();
            this.btnLEGFilledPolygon = new System.Windows.Forms.Button();
            this.btnLEGFilledEllipse = new System.Windows.Forms.Button();
            this.btnLEGAttachANote = new System.Windows.Forms.Button();
            this.btnLEGImageRef = new System.Windows.Forms.Button();
            this.btnPoint = new System.Windows.Forms.Button();
            this.btnCurve = new System.Windows.Forms.Button();
            this.btnPolyRuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radART2
            // 
            this.radART2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radART2.Location = new System.Drawing.Point(8, 475);
            this.radART2.Name = "radART2";
            this.radART2.Size = new System.Drawing.Size(72, 16);
            this.radART2.TabIndex = 51;
            this.radART2.Text = "ART 2.0";
            this.radART2.Click += new System.EventHandler(this.radART2_Click);
            // 
            // radART3
            // 
            this.radART3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radART3.Location = new System.Drawing.Point(8, 457);
            this.radART3.Name = "radART3";
            this.radART3.Size = new System.Drawing.Size(72, 16);
            this.radART3.TabIndex = 50;
            this.radART3.Text = "ART 3.0";
            this.radART3.Click += new System.EventHandler(this.radART3_Click);
            // 
            // btnLEGArrow
            // 
            this.btnLEGArrow.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGArrow.Image")));
            this.btnLEGArrow.Location = new System.Drawing.Point(8, 233);
            this.btnLEGArrow.Name = "btnLEGArrow";
            this.btnLEGArrow.Size = new System.Drawing.Size(24, 24);
            this.btnLEGArrow.TabIndex = 8;
            this.btnLEGArrow.Click += new System.EventHandler(this.btnLEGArrow_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AccessibleDescription = "";
            this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
            this.btnSelect.Location = new System.Drawing.Point(8, 8);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(24, 24);
            this.btnSelect.TabIndex = 11;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnText
            // 
            this.btnText.Image = ((System.Drawing.Image)(resources.GetObject("btnText.Image")));
            this.btnText.Location = new System.Drawing.Point(32, 8);
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(24, 24);
            this.btnText.TabIndex = 12;
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnAudio
            // 
            this.btnAudio.Image = ((System.Drawing.Image)(resources.GetObject("btnAudio.Image")));
            this.btnAudio.Location = new System.Drawing.Point(8, 104);
            this.btnAudio.Name = "btnAudio";
            this.btnAudio.Size = new System.Drawing.Size(24, 24);
            this.btnAudio.TabIndex = 40;
            this.btnAudio.Click += new System.EventHandler(this.btnAudio_Click);
            // 
            // btnHotSpot
            // 
            this.btnHotSpot.Image = ((System.Drawing.Image)(resources.GetObject("btnHotSpot.Image")));
            this.btnHotSpot.Location = new System.Drawing.Point(8, 200);
            this.btnHotSpot.Name = "btnHotSpot";
            this.btnHotSpot.Size = new System.Drawing.Size(24, 24);
            this.btnHotSpot.TabIndex = 47;
            this.btnHotSpot.Click += new System.EventHandler(this.btnHotSpot_Click);
            // 
            // btnRuler
            // 
            this.btnRuler.Image = ((System.Drawing.Image)(resources.GetObject("btnRuler.Image")));
            this.btnRuler.Location = new System.Drawing.Point(8, 128);
            this.btnRuler.Name = "btnRuler";
            this.btnRuler.Size = new System.Drawing.Size(24, 24);
            this.btnRuler.TabIndex = 42;
            this.btnRuler.Click += new System.EventHandler(this.btnRuler_Click);
            // 
            // btnRichText
            // 
            this.btnRichText.Image = ((System.Drawing.Image)(resources.GetObject("btnRichText.Image")));
            this.btnRichText.Location = new System.Drawing.Point(32, 176);
            this.btnRichText.Name = "btnRichText";
            this.btnRichText.Size = new System.Drawing.Size(24, 24);
            this.btnRichText.TabIndex = 46;
            this.btnRichText.Click += new System.EventHandler(this.btnRichText_Click);
            // 
            // btnProtractor
            // 
            this.btnProtractor.Image = ((System.Drawing.Image)(resources.GetObject("btnProtractor.Image")));
            this.btnProtractor.Location = new System.Drawing.Point(7, 152);
            this.btnProtractor.Name = "btnProtractor";
            this.btnProtractor.Size = new System.Drawing.Size(24, 24);
            this.btnProtractor.TabIndex = 43;
            this.btnProtractor.Click += new System.EventHandler(this.btnProtractor_Click);
            // 
            // btnImage
            // 
            this.btnImage.Image = ((System.Drawing.Image)(resources.GetObject("btnImage.Image")));
            this.btnImage.Location = new System.Drawing.Point(32, 104);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(24, 24);
            this.btnImage.TabIndex = 41;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // btnEncryption
            // 
            this.btnEncryption.Image = ((System.Drawing.Image)(resources.GetObject("btnEncryption.Image")));
            this.btnEncryption.Location = new System.Drawing.Point(8, 176);
            this.btnEncryption.Name = "btnEncryption";
            this.btnEncryption.Size = new System.Drawing.Size(24, 24);
            this.btnEncryption.TabIndex = 44;
            this.btnEncryption.Click += new System.EventHandler(this.btnEncryption_Click);
            // 
            // btnButton
            // 
            this.btnButton.Image = ((System.Drawing.Image)(resources.GetObject("btnButton.Image")));
            this.btnButton.Location = new System.Drawing.Point(32, 152);
            this.btnButton.Name = "btnButton";
            this.btnButton.Size = new System.Drawing.Size(24, 24);
            this.btnButton.TabIndex = 45;
            this.btnButton.Click += new System.EventHandler(this.btnButton_Click);
            // 
            // btnFreehand
            // 
            this.btnFreehand.Image = ((System.Drawing.Image)(resources.GetObject("btnFreehand.Image")));
            this.btnFreehand.Location = new System.Drawing.Point(32, 32);
            this.btnFreehand.Name = "btnFreehand";
            this.btnFreehand.Size = new System.Drawing.Size(24, 24);
            this.btnFreehand.TabIndex = 35;
            this.btnFreehand.Click += new System.EventHandler(this.btnFreehand_Click);
            // 
            // btnPolygon
            // 
            this.btnPolygon.Image = ((System.Drawing.Image)(resources.GetObject("btnPolygon.Image")));
            this.btnPolygon.Location = new System.Drawing.Point(8, 80);
            this.btnPolygon.Name = "btnPolygon";
            this.btnPolygon.Size = new System.Drawing.Size(24, 24);
            this.btnPolygon.TabIndex = 38;
            this.btnPolygon.Click += new System.EventHandler(this.btnPolygon_Click);
            // 
            // btnLine
            // 
            this.btnLine.Image = ((System.Drawing.Image)(resources.GetObject("btnLine.Image")));
            this.btnLine.Location = new System.Drawing.Point(8, 32);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(24, 24);
            this.btnLine.TabIndex = 34;
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // btnEllipse
            // 
            this.btnEllipse.Image = ((System.Drawing.Image)(resources.GetObject("btnEllipse.Image")));
            this.btnEllipse.Location = new System.Drawing.Point(32, 56);
            this.btnEllipse.Name = "btnEllipse";
            this.btnEllipse.Size = new System.Drawing.Size(24, 24);
            this.btnEllipse.TabIndex = 37;
            this.btnEllipse.Click += new System.EventHandler(this.btnEllipse_Click);
            // 
            // btnRectangle
            // 
            this.btnRectangle.Image = ((System.Drawing.Image)(resources.GetObject("btnRectangle.Image")));
            this.btnRectangle.Location = new System.Drawing.Point(8, 56);
            this.btnRectangle.Name = "btnRectangle";
            this.btnRectangle.Size = new System.Drawing.Size(24, 24);
            this.btnRectangle.TabIndex = 36;
            this.btnRectangle.Click += new System.EventHandler(this.btnRectangle_Click);
            // 
            // btnPolyline
            // 
            this.btnPolyline.Image = ((System.Drawing.Image)(resources.GetObject("btnPolyline.Image")));
            this.btnPolyline.Location = new System.Drawing.Point(32, 80);
            this.btnPolyline.Name = "btnPolyline";
            this.btnPolyline.Size = new System.Drawing.Size(24, 24);
            this.btnPolyline.TabIndex = 39;
            this.btnPolyline.Click += new System.EventHandler(this.btnPolyline_Click);
            // 
            // btnLEGPinUpText
            // 
            this.btnLEGPinUpText.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGPinUpText.Image")));
            this.btnLEGPinUpText.Location = new System.Drawing.Point(32, 425);
            this.btnLEGPinUpText.Name = "btnLEGPinUpText";
            this.btnLEGPinUpText.Size = new System.Drawing.Size(24, 24);
            this.btnLEGPinUpText.TabIndex = 62;
            this.btnLEGPinUpText.Click += new System.EventHandler(this.btnLEGPinUpText_Click);
            // 
            // btnLEGTypedText
            // 
            this.btnLEGTypedText.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGTypedText.Image")));
            this.btnLEGTypedText.Location = new System.Drawing.Point(8, 353);
            this.btnLEGTypedText.Name = "btnLEGTypedText";
            this.btnLEGTypedText.Size = new System.Drawing.Size(24, 24);
            this.btnLEGTypedText.TabIndex = 56;
            this.btnLEGTypedText.Click += new System.EventHandler(this.btnLEGTypedText_Click);
            // 
            // btnLEGTextStamp
            // 
            this.btnLEGTextStamp.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGTextStamp.Image")));
            this.btnLEGTextStamp.Location = new System.Drawing.Point(32, 353);
            this.btnLEGTextStamp.Name = "btnLEGTextStamp";
            this.btnLEGTextStamp.Size = new System.Drawing.Size(24, 24);
            this.btnLEGTextStamp.TabIndex = 57;
            this.btnLEGTextStamp.Click += new System.EventHandler(this.btnLEGTextStamp_Click);
            // 
            // btnLEGTextFromFile
            // 
            this.btnLEGTextFromFile.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGTextFromFile.Image")));
            this.btnLEGTextFromFile.Location = new System.Drawing.Point(32, 377);
            this.btnLEGTextFromFile.Name = "btnLEGTextFromFile";
            this.btnLEGTextFromFile.Size = new System.Drawing.Size(24, 24);
            this.btnLEGTextFromFile.TabIndex = 59;
            this.btnLEGTextFromFile.Click += new System.EventHandler(this.btnLEGTextFromFile_Click);
            // 
            // btnLEGRedaction
            // 
            this.btnLEGRedaction.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGRedaction.Image")));
            this.btnLEGRedaction.Location = new System.Drawing.Point(8, 329);
            this.btnLEGRedaction.Name = "btnLEGRedaction";
            this.btnLEGRedaction.Size = new System.Drawing.Size(24, 24);
            this.btnLEGRedaction.TabIndex = 54;
            this.btnLEGRedaction.Click += new System.EventHandler(this.btnLEGRedaction_Click);
            // 
            // btnLEGImageEmb
            // 
            this.btnLEGImageEmb.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGImageEmb.Image")));
            this.btnLEGImageEmb.Location = new System.Drawing.Point(8, 401);
            this.btnLEGImageEmb.Name = "btnLEGImageEmb";
            this.btnLEGImageEmb.Size = new System.Drawing.Size(24, 24);
            this.btnLEGImageEmb.TabIndex = 60;
            this.btnLEGImageEmb.Click += new System.EventHandler(this.btnLEGImageEmb_Click);
            // 
            // btnLEGHollowRect
            // 
            this.btnLEGHollowRect.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGHollowRect.Image")));
            this.btnLEGHollowRect.Location = new System.Drawing.Point(32, 257);
            this.btnLEGHollowRect.Name = "btnLEGHollowRect";
            this.btnLEGHollowRect.Size = new System.Drawing.Size(24, 24);
            this.btnLEGHollowRect.TabIndex = 49;
            this.btnLEGHollowRect.Click += new System.EventHandler(this.btnLEGHollowRect_Click);
            // 
            // btnLEGHollowPolygon
            // 
            this.btnLEGHollowPolygon.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGHollowPolygon.Image")));
            this.btnLEGHollowPolygon.Location = new System.Drawing.Point(32, 305);
            this.btnLEGHollowPolygon.Name = "btnLEGHollowPolygon";
            this.btnLEGHollowPolygon.Size = new System.Drawing.Size(24, 24);
            this.btnLEGHollowPolygon.TabIndex = 53;
            this.btnLEGHollowPolygon.Click += new System.EventHandler(this.btnLEGHollowPolygon_Click);
            // 
            // btnLEGHollowEllipse
            // 
            this.btnLEGHollowEllipse.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGHollowEllipse.Image")));
            this.btnLEGHollowEllipse.Location = new System.Drawing.Point(32, 281);
            this.btnLEGHollowEllipse.Name = "btnLEGHollowEllipse";
            this.btnLEGHollowEllipse.Size = new System.Drawing.Size(24, 24);
            this.btnLEGHollowEllipse.TabIndex = 51;
            this.btnLEGHollowEllipse.Click += new System.EventHandler(this.btnLEGHollowEllipse_Click);
            // 
            // btnLEGHighlighter
            // 
            this.btnLEGHighlighter.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGHighlighter.Image")));
            this.btnLEGHighlighter.Location = new System.Drawing.Point(32, 329);
            this.btnLEGHighlighter.Name = "btnLEGHighlighter";
            this.btnLEGHighlighter.Size = new System.Drawing.Size(24, 24);
            this.btnLEGHighlighter.TabIndex = 55;
            this.btnLEGHighlighter.Click += new System.EventHandler(this.btnLEGHighlighter_Click);
            // 
            // btnLEGFilledRect
            // 
            this.btnLEGFilledRect.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGFilledRect.Image")));
            this.btnLEGFilledRect.Location = new System.Drawing.Point(8, 257);
            this.btnLEGFilledRect.Name = "btnLEGFilledRect";
            this.btnLEGFilledRect.Size = new System.Drawing.Size(24, 24);
            this.btnLEGFilledRect.TabIndex = 48;
            this.btnLEGFilledRect.Click += new System.EventHandler(this.btnLEGFilledRect_Click);
            // 
            // btnLEGFilledPolygon
            // 
            this.btnLEGFilledPolygon.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGFilledPolygon.Image")));
            this.btnLEGFilledPolygon.Location = new System.Drawing.Point(8, 305);
            this.btnLEGFilledPolygon.Name = "btnLEGFilledPolygon";
            this.btnLEGFilledPolygon.Size = new System.Drawing.Size(24, 24);
            this.btnLEGFilledPolygon.TabIndex = 52;
            this.btnLEGFilledPolygon.Click += new System.EventHandler(this.btnLEGFilledPolygon_Click);
            // 
            // btnLEGFilledEllipse
            // 
            this.btnLEGFilledEllipse.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGFilledEllipse.Image")));
            this.btnLEGFilledEllipse.Location = new System.Drawing.Point(8, 281);
            this.btnLEGFilledEllipse.Name = "btnLEGFilledEllipse";
            this.btnLEGFilledEllipse.Size = new System.Drawing.Size(24, 24);
            this.btnLEGFilledEllipse.TabIndex = 50;
            this.btnLEGFilledEllipse.Click += new System.EventHandler(this.btnLEGFilledEllipse_Click);
            // 
            // btnLEGAttachANote
            // 
            this.btnLEGAttachANote.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGAttachANote.Image")));
            this.btnLEGAttachANote.Location = new System.Drawing.Point(8, 377);
            this.btnLEGAttachANote.Name = "btnLEGAttachANote";
            this.btnLEGAttachANote.Size = new System.Drawing.Size(24, 24);
            this.btnLEGAttachANote.TabIndex = 58;
            this.btnLEGAttachANote.Click += new System.EventHandler(this.btnLEGAttachANote_Click);
            // 
            // btnLEGImageRef
            // 
            this.btnLEGImageRef.Image = ((System.Drawing.Image)(resources.GetObject("btnLEGImageRef.Image")));
            this.btnLEGImageRef.Location = new System.Drawing.Point(32, 401);
            this.btnLEGImageRef.Name = "btnLEGImageRef";
            this.btnLEGImageRef.Size = new System.Drawing.Size(24, 24);
            this.btnLEGImageRef.TabIndex = 61;
            this.btnLEGImageRef.Click += new System.EventHandler(this.btnLEGImageRef_Click);
            // 
            // btnPoint
            // 
            this.btnPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnPoint.Image")));
            this.btnPoint.Location = new System.Drawing.Point(8, 497);
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.Size = new System.Drawing.Size(24, 24);
            this.btnPoint.TabIndex = 63;
            this.btnPoint.Click += new System.EventHandler(this.btnPoint_Click);
            // 
            // btnCurve
            // 
            this.btnCurve.Image = ((System.Drawing.Image)(resources.GetObject("btnCurve.Image")));
            this.btnCurve.Location = new System.Drawing.Point(32, 497);
            this.btnCurve.Name = "btnCurve";
            this.btnCurve.Size = new System.Drawing.Size(24, 24);
            this.btnCurve.TabIndex = 64;
            this.btnCurve.Click += new System.EventHandler(this.btnCurve_Click);
            // 
            // btnPolyRuler
            // 
            this.btnPolyRuler.Image = ((System.Drawing.Image)(resources.GetObject("btnPolyRuler.Image")));
            this.btnPolyRuler.Location = new System.Drawing.Point(32, 128);
            this.btnPolyRuler.Name = "btnPolyRuler";
            this.btnPolyRuler.Size = new System.Drawing.Size(24, 24);
            this.btnPolyRuler.TabIndex = 65;
            this.btnPolyRuler.Click += new System.EventHandler(this.btnPolyRuler_Click);
            // 
            // ImGearARTToolBar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(66, 534);
            this.Controls.Add(this.btnPolyRuler);
            this.Controls.Add(this.btnCurve);
            this.Controls.Add(this.btnPoint);
            this.Controls.Add(this.btnLEGPinUpText);
            this.Controls.Add(this.btnLEGTypedText);
            this.Controls.Add(this.btnLEGTextStamp);
            this.Controls.Add(this.btnLEGTextFromFile);
            this.Controls.Add(this.btnLEGRedaction);
            this.Controls.Add(this.btnLEGImageEmb);
            this.Controls.Add(this.btnLEGHollowRect);
            this.Controls.Add(this.btnLEGHollowPolygon);
            this.Controls.Add(this.btnLEGHollowEllipse);
            this.Controls.Add(this.btnLEGHighlighter);
            this.Controls.Add(this.btnLEGFilledRect);
            this.Controls.Add(this.btnLEGFilledPolygon);
            this.Controls.Add(this.btnLEGFilledEllipse);
            this.Controls.Add(this.btnLEGAttachANote);
            this.Controls.Add(this.btnLEGImageRef);
            this.Controls.Add(this.btnAudio);
            this.Controls.Add(this.btnHotSpot);
            this.Controls.Add(this.btnRuler);
            this.Controls.Add(this.btnRichText);
            this.Controls.Add(this.btnProtractor);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.btnEncryption);
            this.Controls.Add(this.btnButton);
            this.Controls.Add(this.btnFreehand);
            this.Controls.Add(this.btnPolygon);
            this.Controls.Add(this.btnLine);
            this.Controls.Add(this.btnEllipse);
            this.Controls.Add(this.btnRectangle);
            this.Controls.Add(this.btnPolyline);
            this.Controls.Add(this.btnText);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnLEGArrow);
            this.Controls.Add(this.radART2);
            this.Controls.Add(this.radART3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImGearARTToolBar";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImGearARTToolBar_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ImGearARTToolBar_KeyUp);
            this.ResumeLayout(false);

        }		
		#endregion

		/// <summary>
		/// Returns to selection mode. Like every built-in tool handler below, it sets Button,
		/// clears UserType so an earlier user tool does not carry over, then notifies the host.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e){
			Button = ImGearARTMarkType.ImGearARTMarkNone;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		/// <summary>
		/// The text tool can be picked only in ART 3.0, because InitART20 hides btnText.
		/// </summary>
		private void btnText_Click(object sender, System.EventArgs e){
			Button = ImGearARTMarkType.ImGearARTMarkText;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}
		private void btnRectangle_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkRectangle;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnEllipse_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkEllipse;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnPolygon_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkPolygon;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnPolyline_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkPolyline;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLine_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLine;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnFreehand_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkFreehand;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnRuler_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkRuler;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnProtractor_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkProtractor;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnImage_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkImage;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnAudio_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkAudio;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnEncryption_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkEncryption;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnButton_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkButton;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		/// <summary>
		/// LEG handlers can be reached only in ART 2.0, because InitART30 hides every LEG button.
		/// </summary>
		private void btnLEGPinUpText_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGPinUpText;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnRichText_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkRichText;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGFilledRect_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGFilledRectangle;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGHollowRect_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGHollowRectangle;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGFilledEllipse_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGFilledEllipse;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGHollowEllipse_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGHollowEllipse;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGFilledPolygon_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGFilledPolygon;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGHollowPolygon_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGHollowPolygon;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGArrow_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGArrow;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGHighlighter_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGHighlighter;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGTypedText_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGTypedText;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGTextStamp_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGTextStamp;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGAttachANote_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGAttachANote;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGTextFromFile_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGTextFromFile;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGImageEmb_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGImageEmb;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGImageRef_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGImageRef;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnLEGRedaction_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkLEGRedaction;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		private void btnHotSpot_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkHotSpot;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}

		/// <summary>
		/// Switching mode rebuilds the layout, which also resets the current tool to selection
		/// mode.
		/// </summary>
		private void radART3_Click(object sender, System.EventArgs e) {
			ArtMode = ImGearARTToolBarModes.ART30;
			InitLayout();
		}

		private void radART2_Click(object sender, System.EventArgs e) {
			ArtMode = ImGearARTToolBarModes.ART20;
			InitLayout();
		}

		/// <summary>
		/// Form.OnKeyDown is protected, so it is invoked on the owner through reflection. The new
		/// event args carry only KeyCode, so modifier keys are not passed on, and a Handled flag
		/// set by the owner does not come back to e.
		/// </summary>
		private void ImGearARTToolBar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // With no owner form, the key is simply ignored.
            if (Owner != null)
            {
                MethodInfo OnKeyDown = typeof(Form).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                OnKeyDown.Invoke(Owner, new Object[] { new System.Windows.Forms.KeyEventArgs(e.KeyCode) });
            }
		}

		/// <summary>
		/// Mirrors the key-down forwarding for key releases, with the same loss of modifiers.
		/// </summary>
		private void ImGearARTToolBar_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (Owner != null)
            {
                MethodInfo OnKeyUp = typeof(Form).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
                OnKeyUp.Invoke(Owner, new Object[] { new System.Windows.Forms.KeyEventArgs(e.KeyCode) });
            }
		}

		/// <summary>
		/// The point and curve buttons map to the rubber-stamp mark types.
		/// </summary>
		private void btnPoint_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkRubberStampPoint;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}
		private void btnCurve_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkRubberStampCurve;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}
		/// <summary>
		/// The polyline ruler button is laid out only in ART 3.0; InitART20 hides it.
		/// </summary>
		private void btnPolyRuler_Click(object sender, System.EventArgs e) {
			Button = ImGearARTMarkType.ImGearARTMarkPolylineRuler;
            UserType = string.Empty;
			if(NotifySelect != null)
				NotifySelect(Button);
		}
	}

}
