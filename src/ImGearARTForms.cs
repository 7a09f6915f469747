using System.Windows.Forms;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Simple Annotation provides simple annotations on an image.
    /// This class provides the implementation and interface to control
    /// the simple annotations.
    /// </summary>
    public sealed class ImGearARTForms
    {
        public delegate void ImGearARTFormsMouseEventHandler(object sender, ImGearARTFormsMouseEventArgs e);
        public delegate void ImGearARTFormsMarkCreatingEventHandler(object sender, ImGearARTFormsMarkCreatingEventArgs e);
        public delegate void ImGearARTFormsMarkCreatedEventHandler(object sender, ImGearARTFormsMarkCreatedEventArgs e);
        public delegate void DelegateHotSpotAction(ImGearARTHotSpot mark);
        public delegate void DelegateButtonAction(ImGearARTButton mark);

        /// <summary>
        /// Event raises when forms button down over annotated page.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMouseEventHandler MouseLeftButtonDown;

        /// <summary>
        /// Event raises when forms button up over annotated page.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMouseEventHandler MouseLeftButtonUp;

        /// <summary>
        /// Event raises when forms button down over annotated page.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMouseEventHandler MouseRightButtonDown;

        /// <summary>
        /// Event raises when forms button up over annotated page.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMouseEventHandler MouseRightButtonUp;

        /// <summary>
        /// Event raises when forms move over annotated page.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMouseEventHandler MouseMoved;

        /// <summary>
        /// Event raises mark creating.
        /// Allows to process appropriate event before annotator do.
        /// </summary>
        public event ImGearARTFormsMarkCreatingEventHandler MarkCreating;

        /// <summary>
        /// Event raises mark created.
        /// Allows to process appropriate event after annotator do.
        /// </summary>
        public event ImGearARTFormsMarkCreatedEventHandler MarkCreated;

        /// <summary>
        /// the current working mode of ART.
        /// the default value is EDIT.
        /// This closes the previous processor.
        /// </summary>
        public ImGearARTModes Mode
        {
            get
            {
                return m_Mode;
            }
            set
            {
                m_Mode = value;
                // The old processor is kept so its callbacks, interaction area and toolbar can be
                // carried over to the new one after the switch.
                Processors.ImGearARTProcessor oldProcessor = m_Processor;
                // Every branch builds the new processor from the old one's PageView and Page, so
                // the view and the marks stay the same across mode changes; an unknown mode keeps
                // the current processor unchanged.
                switch (m_Mode)
                {
                    case ImGearARTModes.EDIT:
                        {
                            // Complete is called on the outgoing processor before it is replaced,
                            // so any action it has in progress is finished before the new
                            // processor takes over.
                            if (m_Processor != null)
                                m_Processor.Complete();
                            m_Processor = new Processors.ImGearARTEditProcessor(
                                m_Processor.PageView,
                                m_Processor.Page,
                                this);
                            // Copying must come after the assignment, because
                            // CopyProcessorAttributes writes into m_Processor and reads from
                            // oldProcessor.
                            CopyProcessorAttributes(oldProcessor);
                            break;
                        }
                    case ImGearARTModes.RUN:
                        {
                            if (m_Processor != null)
                                m_Processor.Complete();
                            m_Processor = new Processors.ImGearARTRunProcessor(
                                m_Processor.PageView,
                                m_Processor.Page);
                            CopyProcessorAttributes(oldProcessor);
                            // Run and view modes clear the selection, then redraw the view if
                            // there is one, so no edit handles stay visible once editing is no
                            // longer possible.
                            m_Processor.Page.SelectMarks(false);
                            if (m_Processor.PageView != null)
                                m_Processor.PageView.Update();
                            break;
                        }
                    case ImGearARTModes.VIEW:
                        {
                            if (m_Processor != null)
                                m_Processor.Complete();
                            m_Processor = new Processors.ImGearARTViewProcessor(
                                m_Processor.PageView,
                                m_Processor.Page);
                            CopyProcessorAttributes(oldProcessor);
                            m_Processor.Page.SelectMarks(false);
                            if (m_Processor.PageView != null)
                                m_Processor.PageView.Update();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        ///the toolbar control which is controlled for ART mode switching.
        /// </summary>
        public ImGearARTToolBar ToolBar
        {
            get
            {
                return m_ToolBar;
            }
            set
            {
                m_ToolBar = value;
                if (m_ToolBar != null)
                {
                    // The toolbar calls back into Select, which always switches to EDIT mode,
                    // whatever mark type was chosen.
                    m_ToolBar.NotifySelect = new ImGearARTToolBar.DelegateSelect(this.Select);
                    if (this.PageView != null)
                    {
                        // The toolbar is owned by the page view's form only when the view sits
                        // directly on a Form; for other parents no owner is set.
                        if (this.PageView.Parent is System.Windows.Forms.Form)
                        {
                            m_ToolBar.Owner = ((System.Windows.Forms.Form)this.PageView.Parent);
                        }
                    }
                    // The processor gets the new toolbar as well, since toolbar events and the
                    // processor's use of it both go through this property.
                    if (m_Processor != null)
                    {
                        m_Processor.ToolBar = ToolBar;
                    }
                }
            }
        }

        /// <summary>
        /// The ImageGear page view control, to annotate.
        /// </summary>
        public ImageGear.Windows.Forms.ImGearPageView PageView
        {
            get
            {
                return m_Processor != null ? m_Processor.PageView : null;
            }
            set
            {
                // The setters here write straight to the processor, unlike the getters, which give
                // null or a default when there is no processor.
                m_Processor.PageView = value;
            }
        }

        /// <summary>
        /// The ART page.
        /// Manages annotation marks list of one image page. 
        /// The page associated  with PageView views.
        /// </summary>
        public ImGearARTPage Page
        {
            get
            {
                return m_Processor != null ? m_Processor.Page : null;
            }
            set
            {
                m_Processor.Page = value;
                // The processor's Page setter completes it, so a fresh one goes on with the new
                // page, as after a mode change.
                Mode = m_Mode;
            }
        }

        /// <summary>
        /// if true, allows to select more then one markes.
        /// </summary>
        public bool AggregateSelect
        {
            get
            {
                return m_Processor != null ? m_Processor.AggregateSelect : false;
            }
            set
            {
                m_Processor.AggregateSelect = value;
            }
        }

        /// <summary>
        /// interaction area.
        /// Valid values are from ImGearARTInteractionArea enumeration.
        /// </summary>
        public ImGearARTInteractionArea InteractionArea
        {
            get
            {
                // With no processor the getter falls back to Image; the constructors read this
                // value before a processor exists, so new instances start with Image.
                return m_Processor != null ? m_Processor.InteractionArea : ImGearARTInteractionArea.Image;
            }
            set
            {
                m_Processor.InteractionArea = value;
            }
        }

        /// <summary>
        /// Enables auto rollback for poly marks; its threshold is PolyMarkAutoRollbackThreshold,
        /// and InitFreehandSettings sets this to false.
        /// </summary>
        public bool IsPolyMarkAutoRollbackEnabled
        {
            get
            {
                return m_IsPolyMarkAutoRollbackEnabled;
            }
            set
            {
                m_IsPolyMarkAutoRollbackEnabled = value;
            }
        }

        /// <summary>
        /// When true, MustClosePolyMark closes a polyline whose last point lies within
        /// PolyMarkPointRadiusThreshold of its first point.
        /// </summary>
        public bool IsPolylineAutoCloseEnabled
        {
            get
            {
                return m_IsPolylineAutoCloseEnabled;
            }
            set
            {
                m_IsPolylineAutoCloseEnabled = value;
            }
        }

        /// <summary>
        /// Distance in device coordinates: MustClosePolyMark compares it with the straight-line gap
        /// between the first and last points, and a gap equal to it still counts as closing.
        /// </summary>
        public int PolyMarkPointRadiusThreshold
        {
            get
            {
                return m_PolyMarkPointRadiusThreshold;
            }
            set
            {
                m_PolyMarkPointRadiusThreshold = value;
            }
        }

        public double PolyMarkAutoRollbackThreshold
        {
            get
            {
                return m_PolyMarkAutoRollbackThreshold;
            }
            set
            {
                m_PolyMarkAutoRollbackThreshold = value;
            }
        }

        /// <summary>
        /// This annotations templates.
        /// </summary>
        public ImGearARTMarkTemplates Templates
        {
            get
            {
                return m_Templates;
            }
            set
            {
                m_Templates = value;
            }
        }

        /// <summary>
        /// When true, every poly mark is closed, whatever the auto-close setting or the point
        /// distance.
        /// </summary>
        internal bool PolyMarkCurrentTemplateClosed
        {
            get
            {
                return m_PolyMarkCurrentTemplateClosed;
            }
            set
            {
                m_PolyMarkCurrentTemplateClosed = value;
            }
        }

        /// <summary>
        /// Hot spot action callbalck.
        /// Called for all hot spot in edit, run and view mode.
        /// </summary>
        public DelegateHotSpotAction HotSpotAction
        {
            get
            {
                return m_Processor != null ? m_Processor.HotSpotAction : null;
            }
            set
            {
                m_Processor.HotSpotAction = value;
            }
        }

        /// <summary>
        /// Button action callbalck.
        /// Called for all button in edit, run and view mode.
        /// </summary>
        public DelegateButtonAction ButtonAction
        {
            get
            {
                return m_Processor != null ? m_Processor.ButtonAction : null;
            }
            set
            {
                m_Processor.ButtonAction = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        /// <param name="pageView">
        /// The ImageGear page view control, to annotate.
        /// </param>
        public ImGearARTForms(
            ImageGear.Windows.Forms.ImGearPageView pageView
            )
        {
            m_Processor = new Processors.ImGearARTEditProcessor(
                pageView,
                new ImGearARTPage(),
                this);
            // This reads the getter, and m_Processor is already set at this point, so the value
            // comes from the new processor.
            m_Processor.InteractionArea = this.InteractionArea;

            // These steps must run in the constructor, because the freehand defaults and the
            // standard controllers are used as soon as marks are created.
            InitFreehandSettings();
            InitStandardMarkControllers();

            Templates = new ImGearARTMarkTemplates();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        /// <param name="pageView">
        /// The ImageGear page view control, to annotate.
        /// </param>
        /// 
        /// <param name="mode">
        /// annotations working modes.
        /// </param>
        public ImGearARTForms(
            ImageGear.Windows.Forms.ImGearPageView pageView,
            ImGearARTToolBarModes mode
            )
        {
            // The toolbar is made before the processor exists, so the ToolBar setter cannot pass
            // it on to the processor; this is done below instead.
            ToolBar = new ImGearARTToolBar(mode);
            if (pageView.Parent is System.Windows.Forms.Form)
            {
                ToolBar.Owner = ((System.Windows.Forms.Form)pageView.Parent);
            }

            m_Processor = new Processors.ImGearARTEditProcessor(
                pageView,
                new ImGearARTPage(),
                this);
            // Given here because the ToolBar setter ran while m_Processor was still null.
            m_Processor.ToolBar = ToolBar;
            m_Processor.InteractionArea = this.InteractionArea;

            InitFreehandSettings();
            InitStandardMarkControllers();

            Templates = new ImGearARTMarkTemplates();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        /// <param name="pageView">
        /// The ImageGear page view control, to annotate.
        /// </param>
        /// 
        /// <param name="page">
        /// The page of marks.
        /// </param>
        /// 
        /// <param name="mode">
        /// annotations working modes.
        /// </param>
        public ImGearARTForms(
            ImageGear.Windows.Forms.ImGearPageView pageView,
            ImGearARTPage page,
            ImGearARTToolBarModes mode
            )
        {
            ToolBar = new ImGearARTToolBar(mode);
            if (pageView.Parent is System.Windows.Forms.Form)
            {
                ToolBar.Owner = ((System.Windows.Forms.Form)pageView.Parent);
            }

            m_Processor = new Processors.ImGearARTEditProcessor(
               pageView,
               page,
               this);
            m_Processor.ToolBar = ToolBar;
            m_Processor.InteractionArea = this.InteractionArea;

            InitFreehandSettings();
            InitStandardMarkControllers();

            Templates = new ImGearARTMarkTemplates();
        }

        /// <summary>
        /// Registration happens only if nothing is registered under that name yet, so a custom
        /// controller registered earlier for a standard type is kept and never overwritten.
        /// </summary>
        private static void InitStandardMarkController(string userType, ImGearARTFormsMarkController controller)
        {
            if (ImGearARTFormsMarkController.GetCustomController(userType) == null)
            {
                ImGearARTFormsMarkController.RegisterCustomController(userType, controller);
            }
        }

        /// <summary>
        /// The registry is static, so every instance runs this again, but after the first instance
        /// it only finds each name already taken.
        /// </summary>
        private static void InitStandardMarkControllers()
        {
            InitStandardMarkController("Ellipse", new ImageGear.ART.Forms.Processors.MarkControllers.EllipseController());
            InitStandardMarkController("Rectangle", new ImageGear.ART.Forms.Processors.MarkControllers.RectangleController());
            InitStandardMarkController("Polyline", new ImageGear.ART.Forms.Processors.MarkControllers.PolylineController());
            InitStandardMarkController("Line", new ImageGear.ART.Forms.Processors.MarkControllers.LineController());
            InitStandardMarkController("Arrow", new ImageGear.ART.Forms.Processors.MarkControllers.ArrowController());
            InitStandardMarkController("Ruler", new ImageGear.ART.Forms.Processors.MarkControllers.RulerController());
            InitStandardMarkController("Protractor", new ImageGear.ART.Forms.Processors.MarkControllers.ProtractorController());
            InitStandardMarkController("Polyruler", new ImageGear.ART.Forms.Processors.MarkControllers.PolyrulerController());
            InitStandardMarkController("Audio", new ImageGear.ART.Forms.Processors.MarkControllers.AudioController());
            InitStandardMarkController("Curve", new ImageGear.ART.Forms.Processors.MarkControllers.CurveController());
            InitStandardMarkController("Polygon", new ImageGear.ART.Forms.Processors.MarkControllers.PolygonController());
            InitStandardMarkController("HollowPolygon", new ImageGear.ART.Forms.Processors.MarkControllers.HollowPolygonController());
            InitStandardMarkController("FilledPolygon", new ImageGear.ART.Forms.Processors.MarkControllers.FilledPolygonController());
            InitStandardMarkController("HollowRectangle", new ImageGear.ART.Forms.Processors.MarkControllers.HollowRectangleController());
            InitStandardMarkController("FilledRectangle", new ImageGear.ART.Forms.Processors.MarkControllers.FilledRectangleController());
            InitStandardMarkController("Highlighter", new ImageGear.ART.Forms.Processors.MarkControllers.HighlighterController());
            InitStandardMarkController("Redaction", new ImageGear.ART.Forms.Processors.MarkControllers.RedactionController());
            InitStandardMarkController("Button", new ImageGear.ART.Forms.Processors.MarkControllers.ButtonController());
            InitStandardMarkController("HollowEllipse", new ImageGear.ART.Forms.Processors.MarkControllers.HollowEllipseController());
            InitStandardMarkController("FilledEllipse", new ImageGear.ART.Forms.Processors.MarkControllers.FilledEllipseController());
            InitStandardMarkController("Point", new ImageGear.ART.Forms.Processors.MarkControllers.PointController());
            InitStandardMarkController("Hotspot", new ImageGear.ART.Forms.Processors.MarkControllers.HotspotController());
            InitStandardMarkController("Encryption", new ImageGear.ART.Forms.Processors.MarkControllers.EncryptionController());
            InitStandardMarkController("FreehandLine", new ImageGear.ART.Forms.Processors.MarkControllers.FreehandController());
            InitStandardMarkController("Image", new ImageGear.ART.Forms.Processors.MarkControllers.ImageController());
            InitStandardMarkController("ImageEmbedded", new ImageGear.ART.Forms.Processors.MarkControllers.ImageEmbeddedController());
            InitStandardMarkController("ImageReference", new ImageGear.ART.Forms.Processors.MarkControllers.ImageReferenceController());
            InitStandardMarkController("Text", new ImageGear.ART.Forms.Processors.MarkControllers.TextController());
            InitStandardMarkController("Callout", new ImageGear.ART.Forms.Processors.MarkControllers.CalloutController());
            InitStandardMarkController("AttachANote", new ImageGear.ART.Forms.Processors.MarkControllers.AttachANoteController());
            InitStandardMarkController("TextFromFile", new ImageGear.ART.Forms.Processors.MarkControllers.TextFromFileController());
            InitStandardMarkController("TextStamp", new ImageGear.ART.Forms.Processors.MarkControllers.TextStampController());
            InitStandardMarkController("TypedText", new ImageGear.ART.Forms.Processors.MarkControllers.TypedTextController());
            InitStandardMarkController("PinUpText", new ImageGear.ART.Forms.Processors.MarkControllers.PinUpTextController());
            InitStandardMarkController("RichText", new ImageGear.ART.Forms.Processors.MarkControllers.RichTextController());
        }

        /// <summary>
        /// Mouse left button down over annotated page.
        /// Used to process mouse actions on the past.
        /// This methods fires MouseLeftButtonDown event
        /// </summary>
        /// 
        /// <param name="sender">
        /// mouse event sender
        /// </param>
        /// 
        /// <param name="e">
        /// mouse button and positions of annotated page
        /// over one it was ocured event.
        public void MouseDown(object sender, MouseEventArgs e)
        {
            if (m_Processor == null)
                return;
            if (m_Processor.PageView == null || m_Processor.Page == null)
                return;
            if (m_Processor.PageView.Display == null)
                return;

            // The processor handles the press first; the event is raised after, so handlers see
            // the state after the processor has acted.
            m_Processor.MouseDown(sender, e);

            ImGearARTForms.ImGearARTFormsMouseEventHandler h = null;

            // Only left and right buttons have events; for other buttons h stays null and no event
            // is raised.
            if (e.Button == MouseButtons.Left)
                h = MouseLeftButtonDown;
            else if (e.Button == MouseButtons.Right)
                h = MouseRightButtonDown;

            FireMouseButtonEvent(sender, e, h);
        }

        /// <summary>
        /// Mouse button up over annotated page.
        /// Used to process mouse actions on the past.
        /// This methods fires MouseLeftButtonUp event
        /// </summary>
        /// 
        /// <param name="sender">
        /// mouse event sender
        /// </param>
        /// 
        /// <param name="e">
        /// mouse button and positions of annotated page
        /// over one it was ocured event.
        public void MouseUp(object sender, MouseEventArgs e)
        {
            if (m_Processor == null)
                return;
            if (m_Processor.PageView == null || m_Processor.Page == null)
                return;
            if (m_Processor.PageView.Display == null)
                return;

            m_Processor.MouseUp(sender, e);

            ImGearARTForms.ImGearARTFormsMouseEventHandler h = null;

            if (e.Button == MouseButtons.Left)
                h = MouseLeftButtonUp;
            else if (e.Button == MouseButtons.Right)
                h = MouseRightButtonUp;

            FireMouseButtonEvent(sender, e, h);
        }

        /// <summary>
        /// The mark under the pointer is found only when there is a handler, so the hit test is
        /// skipped when no one is listening.
        /// </summary>
        private void FireMouseButtonEvent(object sender, MouseEventArgs e, ImGearARTForms.ImGearARTFormsMouseEventHandler h)
        {
            if (h != null)
            {
                int index = m_Processor.HitTest(e.X, e.Y);

                ImGearARTMark mark = null;
                // A negative hit test index means no mark lies under the pointer, and the event
                // then carries a null mark.
                if (index >= 0)
                {
                    mark = m_Processor.Page.MarkGet(index);
                }

                h(sender, new ImGearARTFormsMouseEventArgs(mark, e));
            }
        }

        /// <summary>
        /// Mouse move over anotated page.
        /// Used to process mouse actions on the past.
        /// This methods fires MouseMove event
        /// </summary>
        /// 
        /// <param name="sender">
        /// mouse event sender
        /// </param>
        /// 
        /// <param name="e">
        /// mouse position of annotated page
        /// over one it was ocured event.
        public void MouseMove(object sender, MouseEventArgs e)
        {
            if (m_Processor == null)
                return;
            if (m_Processor.PageView == null || m_Processor.Page == null)
                return;
            if (m_Processor.PageView.Display == null)
                return;

            m_Processor.MouseMove(sender, e);

            FireMouseMoveEvent(sender, e);
        }

        private void FireMouseMoveEvent(object sender, MouseEventArgs e)
        {
            if (MouseMoved != null)
            {
                int index = m_Processor.HitTest(e.X, e.Y);

                ImGearARTMark mark = null;
                if (index >= 0)
                {
                    mark = m_Processor.Page.MarkGet(index);
                }

                MouseMoved(sender, new ImGearARTFormsMouseEventArgs(mark, e));
            }
        }

        internal void FireMarkCreatingEvent(ImGearARTFormsMarkCreatingEventArgs args)
        {
            if (MarkCreating != null)
            {
                MarkCreating(this, args);
            }
        }

        internal void FireMarkCreatedEvent(ImGearARTFormsMarkCreatedEventArgs args)
        {
            if (MarkCreated != null)
            {
                MarkCreated(this, args);
            }
        }

        /// <summary>
        /// The chosen mark type is not used; any selection from the toolbar returns to EDIT mode.
        /// </summary>
        private void Select(ImGearARTMarkType Button)
        {
            Mode = ImGearARTModes.EDIT;
        }

        private void InitFreehandSettings()
        {
            // Default rollback threshold; rollback itself starts disabled just below, as does auto
            // close.
            PolyMarkAutoRollbackThreshold = 125.66370614359172;
            PolyMarkPointRadiusThreshold = 50;
            IsPolylineAutoCloseEnabled = false;
            IsPolyMarkAutoRollbackEnabled = false;
        }

        /// <summary>
        /// Call this only after m_Processor has been replaced; oldProcessor must not be null.
        /// </summary>
        private void CopyProcessorAttributes(Processors.ImGearARTProcessor oldProcessor)
        {
            m_Processor.ToolBar = ToolBar;
            m_Processor.HotSpotAction = oldProcessor.HotSpotAction;
            m_Processor.ButtonAction = oldProcessor.ButtonAction;
            m_Processor.InteractionArea = oldProcessor.InteractionArea;
            m_Processor.AggregateSelect = oldProcessor.AggregateSelect;
        }

        private Processors.ImGearARTProcessor m_Processor = null;

        private ImGearARTModes m_Mode = ImGearARTModes.EDIT;
        private ImGearARTToolBar m_ToolBar = null;

        private bool m_IsPolyMarkAutoRollbackEnabled = false;
        private bool m_IsPolylineAutoCloseEnabled = false;
        
        private int m_PolyMarkPointRadiusThreshold = 0;
        private double m_PolyMarkAutoRollbackThreshold = 0.0;

        private ImGearARTMarkTemplates m_Templates = null;
        private bool m_PolyMarkCurrentTemplateClosed;
        /// <summary>
        /// Public field, not set anywhere in this class.
        /// </summary>
        public ImGearARTPropertyDialog PropertyDialog = null;
    }
}
