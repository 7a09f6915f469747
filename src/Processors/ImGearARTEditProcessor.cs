/*
 * Turns mouse input on an image page view into editing of annotation marks: selecting by click or
 * marquee, dragging, resizing, creating new marks, editing text in place, and a right-click menu
 * for cut, copy, delete, z-order and properties. One action field moves through NONE, SELECT,
 * BEGIN_MOVE, MOVE, RESIZE and CREATE. MouseDown starts an action, MouseMove advances it, and
 * MouseUp or a later click finishes it, usually by returning to NONE through SetAction. Pointer
 * positions collect in the inputPoints array in display coordinates and are converted to image
 * coordinates only when marks are moved, resized, selected by marquee or built. Work that depends
 * on the mark type, such as preview drawing, cursor shape, resizing and building marks, goes to a
 * mark controller looked up by a type name, and data the controller returns is carried between
 * calls in controllerCustomData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Windows.Forms;
using ImageGear.ART;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.ART.Forms.Processors.MarkControllers;


namespace ImageGear.ART.Forms.Processors
{
    /// <summary>
    /// Only one action is active at a time. The current mark, the controller and its data are
    /// instance state shared by the mouse handlers, the after-draw handler and SetCursor. RESIZE
    /// therefore relies on SetCursor having picked the controller for the hovered mark before the
    /// press.
    /// </summary>
    internal sealed class ImGearARTEditProcessor : ImGearARTProcessor
    {
        Color m_SelectorColor = Color.White; //Color for selector frame

        /// <summary>
        /// Current interaction state. SetAction is the usual way to change it, except in MouseMove,
        /// which promotes BEGIN_MOVE to MOVE directly on the first drag event.
        /// </summary>
        ImGearARTFormsAction m_Action = ImGearARTFormsAction.NONE;

        /// <summary>
        /// Toolbar opened for in-place rich text editing; the CurMark setter closes it when the
        /// edited rich text mark is replaced.
        /// </summary>
        ImGearARTRTFToolBar m_RTFToolBar = null;

        /// <summary>
        /// Host object that supplies the templates, the poly-mark thresholds and the mark creating
        /// and created events.
        /// </summary>
        ImGearARTForms m_ArtForms = null;

        //The current instance of IMarkController that is used for mark creation.
        ImGearARTFormsMarkController currentMarkController = null;

        //The arguments that are passed to the markController instance while 
        //creating the custom mark.
        ImGearARTFormsMarkControllerData currentMarkControllerData = null;

        //Data provided by the controllers (between the stages of creating a custom ART mark)
        object controllerCustomData = null;

        /// <summary>
        /// Hooks the after-draw event for previews and the marquee, then resets to NONE so the
        /// point array, the current mark and the toolbar tool start cleared; Complete unhooks the
        /// same handler.
        /// </summary>
        public ImGearARTEditProcessor(
            ImageGear.Windows.Forms.ImGearPageView PageView,
            ImGearARTPage Page,
            ImGearARTForms ArtForms)
            : base(PageView, Page)
        {
            m_ArtForms = ArtForms;

            PageView.AfterDrawEvent += new EventHandler<ImGearAfterDrawEventArgs>(PageView_AfterDrawEvent);
            SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
        }

        /// <summary>
        /// Mark that the context menu, the properties dialog, resizing and in-place text editing
        /// act on.
        /// </summary>
        private ImGearARTMark CurMark
        {
            get { return currentMark; }
            // Any assignment, even of the same mark or of null, first ends an in-place edit on the
            // outgoing text mark and reports TEXT_EDIT to the host. Assigning null is how the
            // other handlers close an edit. For rich text, the RTF toolbar is closed before
            // EndEdit.
            set
            {
                // The checks are separate ifs rather than else-ifs, so a mark that matches more
                // than one of these types runs each matching block. Each notification passes
                // CurMark, which still returns the outgoing mark because currentMark is replaced
                // only at the end.
                if (currentMark is ImGearARTRichText)
                {
                    if (null != m_RTFToolBar) m_RTFToolBar.Close();
                    ((ImGearARTRichText)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTText)
                {
                    ((ImGearARTText)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTTextCallout)
                {
                    ((ImGearARTTextCallout)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTTextFromFile)
                {
                    ((ImGearARTTextFromFile)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTTypedText)
                {
                    ((ImGearARTTypedText)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTTextStamp)
                {
                    ((ImGearARTTextStamp)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                if (currentMark is ImGearARTNote)
                {
                    ((ImGearARTNote)CurMark).EndEdit(pageView);
                    if (null != ToolBar.NotifyModifyMark)
                    ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.TEXT_EDIT);
                }
                currentMark = value;
            }
        }

        /// <summary>
        /// The method ensures that two different encryption marks would not be
        /// applied over any part of an image.
        /// </summary>
        /// <param name="Encryption">The encryption mark</param>
        /// <param name="Page">The page that has been encrypted</param>
        private void SmartEncrypt(ImGearARTMark Encryption, ImGearPage Page)
        {
            // Marks that aren't encryption marks, marks that aren't selected and a null page all
            // leave the encryption state unchanged.
            if (Encryption.Type != ImGearARTMarkType.ENCRYPTION) return;
            if (!artPage.MarkIsSelected(Encryption)) return;
            if (Page == null) return;

            // Looks for any other encryption mark that is already applied and whose bounds overlap
            // this one; the scan ends at the first overlap found.
            bool intersect = false;
            ImGearARTEncryption e = (ImGearARTEncryption)Encryption;
            foreach (ImGearARTMark m in artPage)
            {
                if (m.Type == ImGearARTMarkType.ENCRYPTION)
                {
                    ImGearARTEncryption e2 = (ImGearARTEncryption)m;
                    if (e2 == e)
                        continue;
                    if (!e2.Applied)
                        continue;
                    if (e2.Bounds.Intersect(e.Bounds))
                    {
                        intersect = true;
                        break;
                    }
                }
            }

            // With no overlap the page is encrypted under this mark, otherwise this mark is
            // decrypted, so applied regions never stack. For example, if B is applied at
            // (0,0)-(50,50) and A is dropped at (40,40)-(90,90), A is decrypted.
            if (!intersect)
                e.Encrypt(Page);
            else
                e.Decrypt();
        }

        /// <summary>
        /// True when the host has no toolbar or its ART 3 option is checked; MouseUp then builds
        /// freehand input as a polyline.
        /// </summary>
        static bool IsArt30(ImGearARTForms artForms)
        {
            if (artForms.ToolBar == null)
            {
                return true;
            }
            else if (artForms.ToolBar.radART3.Checked)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Gives the name used to look up a mark's controller: the UserType string for custom
        /// marks, and the ResolveMarkName mapping of the mark type for all others.
        /// </summary>
        private static string GetUserType(ImGearARTMark mark)
        {
            string typeName = String.Empty;
            if (mark is ImGearARTCustomMark)
            {
                //For the ImGearARTCustomMark marks UserType string should be used instead
                //of Mark Type.
                typeName = ((ImGearARTCustomMark)mark).UserType;
            }
            else
            {
                typeName = ResolveMarkName(mark.Type);
            }
            return typeName;
        }
        
        /// <summary>
        /// Menu and double-click handler that shows the controller's properties form for CurMark
        /// and reports an attribute change to the host on OK. The form is disposed and CurMark
        /// cleared afterwards, which also ends any text edit. If no controller is registered for
        /// the mark's name, nothing is shown and CurMark stays as it is.
        /// </summary>
        private void LoadARTMarkAttrsDialog(
            object sender,
            EventArgs e)
        {
            ImGearARTFormsMarkController markController = ImGearARTFormsMarkController.GetCustomController(GetUserType(CurMark));
            if (markController != null)
            {
                Form attrForm = markController.GetPropertiesWindow(CurMark, pageView);
                // ShowDialog is modal, so the notification and the disposal wait until the form
                // closes.
                if (attrForm.ShowDialog(pageView) == DialogResult.OK)
                {
                    if (ToolBar.NotifyModifyMark != null) ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.ATTRIBUTE_CHANGE);
                }
                attrForm.Dispose();
                CurMark = null;
            }
        }

        private void CutSelectedMarks(object sender, EventArgs e)
        {
            // Selected marks are gathered first and handed to the page in one call, so the page
            // changes only after the enumeration ends.
            System.Collections.ArrayList marksToCut = new System.Collections.ArrayList();
            foreach (ImGearARTMark MarkCur in artPage)
                if (artPage.MarkIsSelected(MarkCur)) marksToCut.Add(MarkCur);

            artPage.CutMarks(marksToCut);
            // CurMark is cleared because it may be among the cut marks.
            CurMark = null;
            pageView.Update();
        }

        /// <summary>
        /// Copies every selected mark in one call; unlike cut and delete it leaves CurMark and the
        /// selection as they are.
        /// </summary>
        private void CopySelectedMarks(object sender, EventArgs e)
        {
            System.Collections.ArrayList marksToCopy = new System.Collections.ArrayList();
            foreach (ImGearARTMark MarkCur in artPage)
                if (artPage.MarkIsSelected(MarkCur)) marksToCopy.Add(MarkCur);

            artPage.CopyMarks(marksToCopy);
            pageView.Update();
        }

        /// <summary>
        /// Each selected mark is reported to NotifyDeleteMark during the scan, before any removal;
        /// the marks are removed in one call after the enumeration ends.
        /// </summary>
        private void DeleteSelectedMarks(object sender, EventArgs e)
        {
            System.Collections.ArrayList marksToDelete = new System.Collections.ArrayList();
            foreach (ImGearARTMark MarkCur in artPage)
                if (artPage.MarkIsSelected(MarkCur))
                {
                    marksToDelete.Add(MarkCur);
                    if (ToolBar.NotifyDeleteMark != null) ToolBar.NotifyDeleteMark(artPage, MarkCur);
                }

            artPage.RemoveMarks(marksToDelete);
            CurMark = null;
            pageView.Update();
        }

        /// <summary>
        /// Acts on CurMark only, which is the mark under the right-click, not on every selected
        /// mark.
        /// </summary>
        private void BringToFrontSelectedMark(object sender, EventArgs e)
        {
            artPage.MarkBringToFront(CurMark);
            pageView.Update();
        }

        /// <summary>
        /// Like bring to front, this moves only CurMark, even when several marks are selected.
        /// </summary>
        private void SendToBackSelectedMark(object sender, EventArgs e)
        {
            artPage.MarkSendToBack(CurMark);
            pageView.Update();
        }

        //Sets current instance of IMarkController interface that
        //will be used for creating a certain type of ART mark.
        //Used both for built-in and custom ART marks.
        private void UpdateCurrentMarkController(ImGearARTMarkType markType, string customMarkName)
        {
            // UNKNOWN means no tool, so the controller is dropped without a lookup;
            // currentMarkControllerData is left as it is.
            if (markType == ImGearARTMarkType.UNKNOWN)
            {
                currentMarkController = null;
                return;
            }

            string userType = customMarkName;
            // A null or empty custom name falls back to the built-in mapping; for example ELLIPSE
            // with an empty name looks up Ellipse.
            if (userType == null || userType.Length == 0)
            {
                //Built-in ART mark types should have "valid" UserType that corresponds to
                //the existing IMarkController that can handle the built-in mark type.
                //Map correct UserType for the built-in marks.
                userType = ResolveMarkName(markType);
            }

            UpdateCurrentMarkController(userType);
        }

        /// <summary>
        /// Resolves the controller for an existing mark, as SetCursor does for a hovered selected
        /// mark.
        /// </summary>
        private void UpdateCurrentMarkController(ImGearARTMark mark)
        {
            UpdateCurrentMarkController(GetUserType(mark));
        }

        private void UpdateCurrentMarkController(string userType)
        {
            //Acquire the IMarkController that corresponds to the UserType
            ImGearARTFormsMarkController newController = ImGearARTFormsMarkController.GetCustomController(userType);
            // Nothing is rebuilt when the lookup returns the controller already current, so its
            // data survives repeated hovers over marks of the same type. SetAction sets
            // currentMarkController to null directly without clearing the data, so the next lookup
            // after that always counts as a change and builds fresh data.
            if (newController != currentMarkController)
            {
                currentMarkController = newController;
                if (newController != null)
                {
                    //The IMarkController is valid - update the controller data structure
                    //that will be used to pass the adjustment information to controller methods.
                    currentMarkControllerData = new ImGearARTFormsMarkControllerData(m_ArtForms, controllerCustomData);

                    // Refreshes the closed flag so that a new freehand or polyline controller
                    // reads the template of its own type.
                    UpdatePolymarkTemplateClosedState();
                }
                else
                {
                    //NULL IMarkController - clear up the controller data structure and nullify the 
                    //data that has been associated with the ART mark that is being created.
                    currentMarkControllerData = null;
                    // Custom data is dropped too, so the next controller starts with none.
                    controllerCustomData = null;
                }
            }
        }

        /// <summary>
        /// Copies IsClosed from the freehand or polyline template into the host's
        /// PolyMarkCurrentTemplateClosed, and uses false when that template is null. For any other
        /// controller the flag keeps its previous value.
        /// </summary>
        private void UpdatePolymarkTemplateClosedState()
        {
            //Get status for svIsClosed property based on current template

            if (currentMarkController is ImageGear.ART.Forms.Processors.MarkControllers.FreehandController)
            {
                m_ArtForms.PolyMarkCurrentTemplateClosed = false;
                if (m_ArtForms.Templates.Freehand != null)
                {
                    m_ArtForms.PolyMarkCurrentTemplateClosed = m_ArtForms.Templates.Freehand.IsClosed;
                }
            }
            else if (currentMarkController is ImageGear.ART.Forms.Processors.MarkControllers.PolylineController)
            {
                m_ArtForms.PolyMarkCurrentTemplateClosed = false;
                if (m_ArtForms.Templates.Polyline != null)
                {
                    m_ArtForms.PolyMarkCurrentTemplateClosed = m_ArtForms.Templates.Polyline.IsClosed;
                }
            }
        }

        /// <summary>
        /// Maps a built-in mark type to the name its controller is registered under. Some names
        /// differ from the enum, such as TEXT_CALLOUT to Callout and TEXT_NOTE to AttachANote.
        /// Types not listed, including UNKNOWN, give an empty string, which
        /// UpdateCurrentMarkController passes on to the lookup.
        /// </summary>
        static private string ResolveMarkName(ImGearARTMarkType markType)
        {
            //These are the root names of the new marks implemented through
            //the IMarkController implementations.
            string name = "";
            switch (markType)
            {
                case ImGearARTMarkType.AUDIO:
                    name = "Audio";
                    break;
                case ImGearARTMarkType.BUTTON:
                    name = "Button";
                    break;
                case ImGearARTMarkType.IMAGE:
                    name = "Image";
                    break;
                case ImGearARTMarkType.IMAGE_EMBEDDED:
                    name = "ImageEmbedded";
                    break;
                case ImGearARTMarkType.IMAGE_REFERENCE:
                    name = "ImageReference";
                    break;
                case ImGearARTMarkType.ENCRYPTION:
                    name = "Encryption";
                    break;
                case ImGearARTMarkType.HOTSPOT:
                    name = "Hotspot";
                    break;
                case ImGearARTMarkType.RECTANGLE:
                    name = "Rectangle";
                    break;
                case ImGearARTMarkType.FILLED_RECTANGLE:
                    name = "FilledRectangle";
                    break;
                case ImGearARTMarkType.HOLLOW_RECTANGLE:
                    name = "HollowRectangle";
                    break;
                case ImGearARTMarkType.HIGHLIGHTER:
                    name = "Highlighter";
                    break;
                case ImGearARTMarkType.REDACTION:
                    name = "Redaction";
                    break;
                case ImGearARTMarkType.ELLIPSE:
                    name = "Ellipse";
                    break;
                case ImGearARTMarkType.FILLED_ELLIPSE:
                    name = "FilledEllipse";
                    break;
                case ImGearARTMarkType.HOLLOW_ELLIPSE:
                    name = "HollowEllipse";
                    break;
                case ImGearARTMarkType.LINE:
                    name = "Line";
                    break;
                case ImGearARTMarkType.ARROW:
                    name = "Arrow";
                    break;
                case ImGearARTMarkType.RULER:
                    name = "Ruler";
                    break;
                case ImGearARTMarkType.PROTRACTOR:
                    name = "Protractor";
                    break;
                case ImGearARTMarkType.POLYLINE:
                    name = "Polyline";
                    break;
                case ImGearARTMarkType.POLYRULER:
                    name = "Polyruler";
                    break;
                case ImGearARTMarkType.FREEHAND_LINE:
                    name = "FreehandLine";
                    break;
                case ImGearARTMarkType.POLYGON:
                    name = "Polygon";
                    break;
                case ImGearARTMarkType.FILLED_POLYGON:
                    name = "FilledPolygon";
                    break;
                case ImGearARTMarkType.HOLLOW_POLYGON:
                    name = "HollowPolygon";
                    break;
                case ImGearARTMarkType.RICH_TEXT:
                    name = "RichText";
                    break;
                case ImGearARTMarkType.TEXT:
                    name = "Text";
                    break;
                case ImGearARTMarkType.TEXT_CALLOUT:
                    name = "Callout";
                    break;
                case ImGearARTMarkType.TEXT_NOTE:
                    name = "AttachANote";
                    break;
                case ImGearARTMarkType.TEXT_FROM_FILE:
                    name = "TextFromFile";
                    break;
                case ImGearARTMarkType.TEXT_STAMP:
                    name = "TextStamp";
                    break;
                case ImGearARTMarkType.TYPED_TEXT:
                    name = "TypedText";
                    break;
                case ImGearARTMarkType.PINUP_TEXT:
                    name = "PinUpText";
                    break;
                case ImGearARTMarkType.POINT:
                    name = "Point";
                    break;
                case ImGearARTMarkType.CURVE:
                    name = "Curve";
                    break;

                case ImGearARTMarkType.CUSTOM:
                    name = "Custom";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Shorthand with an empty custom name, so CREATE falls back to the built-in name mapping.
        /// </summary>
        private void SetAction(ImGearARTFormsAction Action, ImGearARTMarkType Button)
        {
            SetAction(Action, Button, string.Empty);
        }

        /// <summary>
        /// The old action stays in m_Action until the final assignment, which lets the NONE case
        /// see that a resize is ending.
        /// </summary>
        private void SetAction(ImGearARTFormsAction Action, ImGearARTMarkType Button, string userType)
        {
            // Changing from one action to another discards controller custom data, so data from
            // one creation or resize doesn't carry into the next; repeating the same action keeps
            // it.
            if (m_Action != Action)
            {
                //reset controller data to its initial state...
                controllerCustomData = null;
            }

            switch (Action)
            {
                case ImGearARTFormsAction.NONE:
                    // Ending a resize lets the controller finish with PostResize on CurMark before
                    // CurMark is cleared below. The lookup that follows gets UNKNOWN from every
                    // caller here, so it just drops the controller.
                    if (m_Action == ImGearARTFormsAction.RESIZE)
                    {
                        if (currentMarkController != null)
                        {
                            currentMarkController.PostResize(CurMark);
                        }                    
                        UpdateCurrentMarkController(Button, userType);
                    }
                    currentMarkController = null;
                    // Starts a fresh point array and discards everything gathered by the previous
                    // action.
                    inputPoints = new PointArray(interactionLimiter, 1);
                    // Clearing CurMark through the setter ends any in-place text edit. This is why
                    // code that begins an edit calls SetAction first and assigns CurMark
                    // afterwards.
                    CurMark = null;

                    if (ToolBar != null)
                    {
                        // A chosen tool is reset to selection so the next click selects instead of
                        // creating. Focus moves to the select button, and the view gets focus
                        // whenever a toolbar exists.
                        if (ToolBar.Button != ImGearARTMarkType.UNKNOWN)
                        {
                            ToolBar.Button = ImGearARTMarkType.UNKNOWN;
                            ToolBar.btnSelect.Focus();
                        }
                        pageView.Focus();
                    }
                    break;
                
                // The marquee uses the points already gathered; nothing else changes here.
                case ImGearARTFormsAction.SELECT:
                    break;
                
                // Moving is done here without a controller, so none is kept.
                case ImGearARTFormsAction.BEGIN_MOVE:
                    currentMarkController = null;
                    break;
                
                case ImGearARTFormsAction.MOVE:
                    currentMarkController = null;
                    break;
                
                // Picks the controller for the chosen tool. RESIZE has no case because it keeps
                // the controller SetCursor chose for the hovered mark.
                case ImGearARTFormsAction.CREATE:
                    UpdateCurrentMarkController(Button, userType);
                    break;
            }
            m_Action = Action;
        }

        /// <summary>
        /// Copies inputPoints and converts them from display to image coordinates. When more than
        /// two points end with a repeated position, the copy leaves out the last one:
        /// (10,10),(20,20),(20,20) gives two points, while two equal points alone are both kept.
        /// </summary>
        private ImGearPoint [] GetImagePoints()
        {
            int n = inputPoints.Length;

            //Last two points are exactly the same...
            if (n > 2 && inputPoints[n-1].X == inputPoints[n-2].X && inputPoints[n-1].Y == inputPoints[n-2].Y)
            {
                n -= 1;
            }

            ImGearPoint[] imp = new ImGearPoint[n];

            for (int i = 0; i < n; i++)
            {
                imp[i].X = inputPoints[i].X;
                imp[i].Y = inputPoints[i].Y;
            }

            // The conversion uses the view, its display and the processor's graphics, so the
            // result depends on how the view currently shows the page.
            artPage.ConvertCoordinates(
                pageView,
                pageView.Display,
                graphics,
                ImGearCoordConvModes.DISPLAY_POINT_TO_IMAGE_POINT,
                imp);

            return imp;
        }

        //Making sure that the input points do not contain the points that are closer than
        //1 pixel in case if the current mark controller does not allow this.
        internal static ImGearPoint[] ToArrayFiltered(System.Collections.Generic.IEnumerable<ImGearPoint> points)
        {
            System.Collections.Generic.List<ImGearPoint> filteredPoints = new System.Collections.Generic.List<ImGearPoint>();
            // The starting sentinel is far from ordinary coordinates, so the first point is kept.
            ImGearPoint previousPoint = new ImGearPoint(Int32.MaxValue, Int32.MaxValue);
            int d = 1;

            foreach (ImGearPoint point in points)
            {
                // A point is kept only when it differs from the last kept point by more than d in
                // X or in Y; the test compares against the last kept point, not the previous
                // input. For (0,0),(1,1),(2,0),(5,5), (1,1) is within 1 of (0,0) and dropped,
                // while (2,0) differs by 2 in X and (5,5) also passes, giving three points.
                if ((Math.Abs(previousPoint.X - point.X) > d) || (Math.Abs(previousPoint.Y - point.Y) > d))
                {
                    filteredPoints.Add(new ImGearPoint(point));
                    previousPoint = point;
                }
            }
            return filteredPoints.ToArray();
        }

        /// <summary>
        /// Draws the marquee as a dotted rectangle spanning the first two input points in display
        /// coordinates, whichever way the drag went. The +1 counts both corners in the size:
        /// (10,20) and (4,25) give x 4, y 20, width 7, height 6. With fewer than two points nothing
        /// is drawn.
        /// </summary>
        private void DrawSelector(Graphics gr)
        {
            if (inputPoints.Length > 1)
            {
                Pen selPen = new Pen(m_SelectorColor);
                selPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                gr.DrawRectangle(
                    selPen,
                    Math.Min(inputPoints[0].X, inputPoints[1].X),
                    Math.Min(inputPoints[0].Y, inputPoints[1].Y),
                    Math.Abs(inputPoints[1].X - inputPoints[0].X) + 1,
                    Math.Abs(inputPoints[1].Y - inputPoints[0].Y) + 1);
                selPen.Dispose();
            }
        }

        /// <summary>
        /// Runs after each repaint of the view. During CREATE with a controller it hands the
        /// gathered points to the controller's preview, during SELECT it draws the marquee, and
        /// otherwise it draws nothing.
        /// </summary>
        private void PageView_AfterDrawEvent(object sender,
            ImGearAfterDrawEventArgs e)
        {
            //Check to see if we are in CREATE mode and the current IMarkController is responsible for
            //drawing its preview...
            if (currentMarkController != null && m_Action == ImGearARTFormsAction.CREATE)
            {
                //We are creating a new control and it is handled by the IMarkController

                //Preview data structure used to plot the preview ART mark on top of the page image.
                ImGearARTFormsPreviewData preview =
                    new ImGearARTFormsPreviewData(
                        e.graphics,
                        m_ArtForms,
                        controllerCustomData);

                //Preview is drawn based on image coordinates as opposed to display ones.
                //Graphic points are filtered before they are submitted for preview. This filtering reduces the
                //number of segments for complex polygon mark types and results in better overall performance.
                //Preview drawing with mouse movement is also improved (reduced flickering, reduced a number
                //of calls to a Polygon method).
                ImGearPoint[] pv = ToArrayFiltered(inputPoints.ToImGearArray());
                // A preview needs at least two points after filtering, so a lone press point, or
                // points within one pixel of each other, show nothing yet.
                if (pv != null && pv.Length > 1)
                {
                    currentMarkController.DrawPreview(pv, preview);
                }

                //Persist custom data stored in the PreviewData structure between calls to
                //DrawPreview on the IMarkController instance
                this.controllerCustomData = preview.CustomData;
            }
            else
            {
                if (m_Action == ImGearARTFormsAction.SELECT)
                    DrawSelector(e.graphics);
            }
        }

        /// <summary>
        /// Sets the cursor for a pointer position. MouseDown later reads this cursor to choose
        /// between move and resize, so it also decides what a press on a selected mark will do.
        /// </summary>
        public override void SetCursor(int X, int Y)
        {
            // Any chosen tool means a click will create, which is shown by a cross over the whole
            // view.
            if (ToolBar.Button != ImGearARTMarkType.UNKNOWN)
            {
                pageView.Cursor = Cursors.Cross;
                return;
            }
            int MarkN = HitTest(X,Y);
            // Empty spots and unselected marks get the arrow.
            if (MarkN < 0) pageView.Cursor = Cursors.Arrow;
            else if (artPage.MarkIsSelected(MarkN))
            {
                ImGearARTMark m = artPage.MarkGet(MarkN);
                
                //Update the markController - if there were few marks
                //of different types - each of corresponding markControllers
                //should be able to update their cursor states
                UpdateCurrentMarkController(m);
                
                // SizeAll is the default that ManageCursor may replace; any cursor other than
                // SizeAll or Arrow makes the next press start a resize.
                if (currentMarkControllerData != null)
                {
                    currentMarkControllerData.Cursor = Cursors.SizeAll;
                }
                
                // With no controller for the mark, the cursor stays whatever it was before.
                if (currentMarkController != null)
                {
                    currentMarkController.ManageCursor(m, new ImGearPoint(X,Y), currentMarkControllerData);
                    // ManageCursor may change the Cursor in the shared data, and that value is
                    // then applied to the view.
                    this.PageView.Cursor = currentMarkControllerData.Cursor;
                }
            }
            else pageView.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// A right press cancels a creation or opens the context menu on a mark that was hit. A
        /// left press records the point and then starts or finishes an action according to m_Action
        /// and the toolbar tool.
        /// </summary>
        public override void MouseDown(object sender,
            MouseEventArgs e)
        {
            int MarkN = -1;
            
            if (e.Button == MouseButtons.Right)
            {
                switch(m_Action)
                {
                case ImGearARTFormsAction.CREATE:
                    // A right click during creation abandons the mark and its points.
                    SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                    pageView.Update();
                    break;
                case ImGearARTFormsAction.NONE:
                    // Need change current mark!...
                    MarkN = HitTest (e.X,e.Y);
                    if (MarkN != -1)
                    {
                        // Right-clicking a mark makes it CurMark and selects it, clearing other
                        // selections unless AggregateSelect is on, so the menu actions act on it.
                        CurMark = artPage.MarkGet(MarkN);
                        if (!AggregateSelect)
                        {
                            artPage.SelectMarks (false);
                        }
                        artPage.MarkSelect(CurMark, true);
                        pageView.Update();
                        // A new menu is built for each click. Cancel has no handler and only
                        // closes the menu. In actions other than CREATE and NONE the right button
                        // is ignored.
                        ContextMenu menu = new ContextMenu();
                        menu.MenuItems.Add("Cut", new EventHandler(CutSelectedMarks));
                        menu.MenuItems.Add("Copy", new EventHandler(CopySelectedMarks));
                        menu.MenuItems.Add("Delete", new EventHandler(DeleteSelectedMarks));
                        menu.MenuItems.Add("-");
                        menu.MenuItems.Add("BringToFront", new EventHandler(BringToFrontSelectedMark));
                        menu.MenuItems.Add("SendToBack", new EventHandler(SendToBackSelectedMark));
                        menu.MenuItems.Add("-");
                        menu.MenuItems.Add("Properties", new EventHandler(LoadARTMarkAttrsDialog));
                        menu.MenuItems.Add("-");
                        menu.MenuItems.Add("Cancel");
                        menu.Show(pageView, new Point(e.X, e.Y));
                    }
                    break;
                }
            }
            else if (e.Button == MouseButtons.Left) // Left button
            {
                // Fill array of points
                if (e.Clicks == 1)
                {
                    //Read a vector of new points in display coordinates
                    // Add new points
                    if (m_Action == ImGearARTFormsAction.CREATE && (
                      ToolBar.Button == ImGearARTMarkType.POLYGON ||
                      ToolBar.Button == ImGearARTMarkType.POLYLINE ||
                      ToolBar.Button == ImGearARTMarkType.POLYRULER ||
                      ToolBar.Button == ImGearARTMarkType.CURVE ||
                    ToolBar.Button == ImGearARTMarkType.FILLED_POLYGON ||
                    ToolBar.Button == ImGearARTMarkType.HOLLOW_POLYGON))
                    {
                        // For poly marks built by clicking, a click that comes back near an
                        // earlier point may roll the points back to that point instead; then the
                        // click itself is not stored.
                        if(!PolyMarkCorrection(e.X, e.Y))
                        {
                            inputPoints.Add(new Point(e.X, e.Y)); // Add input point for accumulating all line points
                        }
                    }
                    else
                    {
                        inputPoints.Add(new Point(e.X, e.Y)); // Add input point for accumulating all line points
                    }
                }
                else inputPoints.RemoveLast(); // Delete last point if double click occurs

                // The second press of a double click has removed the point that its first press
                // stored, so double-click handling sees the array without it.
                switch(m_Action)
                {
                case ImGearARTFormsAction.NONE :
                    switch(ToolBar.Button)
                    {
                    // SELECTION
                    case ImGearARTMarkType.UNKNOWN:
                        // With no tool chosen, a press selects: a mark that is hit becomes
                        // CurMark, is selected and is brought to front.
                        MarkN = HitTest (e.X,e.Y);
                        if (MarkN != -1)
                        {
                            CurMark = artPage.MarkGet(MarkN);
                            if (!AggregateSelect)
                            {
                                artPage.SelectMarks (false);
                            }
                            artPage.MarkSelect(CurMark, true);
                            artPage.MarkBringToFront(CurMark);
                            // A double click opens the in-place editor for text marks and the
                            // properties dialog for all others. Assigning CurMark above has
                            // already ended any earlier edit, so only one text mark is edited at a
                            // time.
                            if (e.Clicks == 2)
                            {
                                // PROPERTIES
                                switch(CurMark.Type)
                                {
                                case ImGearARTMarkType.RICH_TEXT:
                                    // The rich text toolbar is shown before editing begins, and
                                    // the CurMark setter closes it again.
                                    m_RTFToolBar = new ImGearARTRTFToolBar(PageView, (ImGearARTRichText)CurMark);
                                    m_RTFToolBar.Show();
                                    ((ImGearARTRichText)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TEXT:
                                    ((ImGearARTText)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TEXT_CALLOUT:
                                    ((ImGearARTTextCallout)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TEXT_NOTE:
                                    ((ImGearARTNote)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TEXT_FROM_FILE:
                                    ((ImGearARTTextFromFile)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TEXT_STAMP:
                                    ((ImGearARTTextStamp)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;

                                case ImGearARTMarkType.TYPED_TEXT:
                                    ((ImGearARTTypedText)CurMark).BeginEdit(pageView, pageView.Display);
                                    break;
                                default:
                                    LoadARTMarkAttrsDialog(sender, e);
                                    break;
                                }
                            }
                            else if (pageView.Cursor == Cursors.SizeAll || pageView.Cursor == Cursors.Arrow)
                            {
                                // SetCursor left SizeAll or Arrow over the mark, so the press
                                // starts a move anchored at the press point; MouseMove measures
                                // each step from this anchor.
                                pageView.Cursor = Cursors.SizeAll;
                                SetAction(ImGearARTFormsAction.BEGIN_MOVE, ImGearARTMarkType.UNKNOWN);
                                inputPoints[0] = new Point(e.X, e.Y);
                            }
                            else
                            {
                                // Any other cursor came from the controller's ManageCursor, so the
                                // press starts a resize with the controller SetCursor chose.
                                SetAction(ImGearARTFormsAction.RESIZE, ImGearARTMarkType.UNKNOWN);
                            }
                        }
                        else
                        {
                            // A press on empty space inside the interaction area clears the
                            // selection and starts a marquee; outside it the state is only reset.
                            if (!interactionLimiter.IsPointOutOfArea(new Point(e.X, e.Y)))
                            {
                                artPage.SelectMarks (false);
                                SetAction(ImGearARTFormsAction.SELECT, ImGearARTMarkType.UNKNOWN);
                            }
                            else
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                        }
                        pageView.Update();
                        break;
                    default : // CREATE NEW MARK (async)
                        // With a tool chosen, the first press clears the selection and enters
                        // CREATE. The press point stored above stays in the array as the first
                        // point, since SetAction with CREATE doesn't reset the points.
                        artPage.SelectMarks(false);
                        SetAction(ImGearARTFormsAction.CREATE, ToolBar.Button, ToolBar.UserType);
                        break;
                    }
                    break;

                // Each further press while creating tries to finish the mark with the points
                // gathered so far.
                case ImGearARTFormsAction.CREATE : // CREATE NEW MARK (sync)
                    
                    ImGearARTMark markToCreate = null;

                    //Get an array of image points representing input...
                    ImGearPoint [] imp = GetImagePoints();

                    if (currentMarkController != null)
                    {
                        ImGearARTFormsMouseEventArgs args = new ImGearARTFormsMouseEventArgs(null, e);
                        ImGearARTFormsCreateMarkData cd =
                            new ImGearARTFormsCreateMarkData(args, m_ArtForms, controllerCustomData);

                        // If the controller rejects the raw points, the state is left unchanged so
                        // more points can be added. If it accepts them, the points are filtered,
                        // and if the filtered set is rejected the whole attempt is abandoned.
                        if (currentMarkController.CanCreateMark(imp, cd))
                        {
                            //Remove points that present a danger for the primitives
                            //with the points closer than one pixel from each other.
                            ImGearPoint[] filteredPoints = ToArrayFiltered(imp);

                            if(currentMarkController.CanCreateMark(filteredPoints, cd))
                            {
                                markToCreate = currentMarkController.CreateMark(filteredPoints, cd);
                            }
                            else
                            {
                                //Filtered points do not represent valid set of points.
                                //Discard creation attempt.
                                markToCreate = null;
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                pageView.Update();
                            }
                        }

                        //Load and persist the data 
                        controllerCustomData = cd.CustomData;
                    }

                    if(markToCreate != null)
                    {
                        // The host hears about the mark before the creating event, whose handlers
                        // can cancel it.
                        if (ToolBar.NotifyPreCreateMark != null)
                        {
                            ToolBar.NotifyPreCreateMark(artPage, markToCreate);
                        }
                        
                        ImGearARTFormsMarkCreatingEventArgs argsForEvent = new ImGearARTFormsMarkCreatingEventArgs(markToCreate);
                        m_ArtForms.FireMarkCreatingEvent(argsForEvent);
                        // Cancelling drops the mark and resets to NONE, so nothing is added.
                        if(argsForEvent.Cancel)
                        {                            
                            SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                            pageView.Update();
                        }
                        else
                        {
                            // update current mark
                            markToCreate = artPage.MarkGet(artPage.AddMark(markToCreate, ImGearARTCoordinatesType.IMAGE_COORDINATES));
                            // The new mark joins the selection, which the press that entered
                            // CREATE had cleared.
                            artPage.MarkSelect(markToCreate, true);
                            SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                            pageView.Update();
                            if (ToolBar.NotifyCreateMark != null) ToolBar.NotifyCreateMark(artPage, markToCreate);
                            //Fire MarkCreatedEvent
                            ImGearARTFormsMarkCreatedEventArgs argsAfterAddComplete = 
                                new ImGearARTFormsMarkCreatedEventArgs(markToCreate);
                            m_ArtForms.FireMarkCreatedEvent(argsAfterAddComplete);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A release finishes what the press started. Most cases end in NONE, but a CREATE release
        /// whose points the controller rejects leaves the state in CREATE so more input can follow.
        /// </summary>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            ImGearPoint [] imp = null;
            
            switch(m_Action)
            {
            // A press on a mark that was never dragged ends as a plain selection.
            case ImGearARTFormsAction.BEGIN_MOVE:
                    SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                    pageView.Update();
                    break;
                case ImGearARTFormsAction.MOVE:
                    // encrypt marks
                    foreach (ImGearARTMark m in artPage)
                    {
                        // All selected encryption marks are decrypted before any is applied again,
                        // so the overlap tests in SmartEncrypt use their new positions. In the
                        // second pass the marks are taken in page order, and each SmartEncrypt
                        // call checks against the marks already applied.
                        if (m.Type != ImGearARTMarkType.ENCRYPTION) continue;
                        if (artPage.MarkIsSelected(m))
                            ((ImGearARTEncryption)m).Decrypt();
                    }
                    foreach (ImGearARTMark m in artPage)
                    {
                        if (m.Type != ImGearARTMarkType.ENCRYPTION) continue;
                        if (artPage.MarkIsSelected(m))
                            SmartEncrypt(m, PageView.Page);
                    }
                    // Only CurMark is reported as moved, even when several selected marks moved
                    // together; a null CurMark skips the report.
                    if (ToolBar.NotifyModifyMark != null && CurMark != null) ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.MOVE);
                    SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                    pageView.Update();
                    break;
                case ImGearARTFormsAction.RESIZE:
                    // encrypt marks
                    SmartEncrypt(CurMark, PageView.Page);
                    // The SmartEncrypt call above does nothing unless CurMark is a selected
                    // encryption mark. SetAction then runs the controller's PostResize.
                    if (ToolBar.NotifyModifyMark != null) ToolBar.NotifyModifyMark(artPage, CurMark, ImGearARTModifyReason.RESIZE);
                    SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                    pageView.Update();
                    break;
                case ImGearARTFormsAction.CREATE:
                    
                    ImGearARTMark markToCreate = null;

                    //Convert screen coordinates into image coordinates
                    //Last two points are exactly the same...
                    imp = GetImagePoints();

                    // The same two-stage check as in MouseDown: if the raw points are rejected,
                    // creation can go on, and if the filtered points are rejected, it is
                    // abandoned.
                    if (currentMarkController != null)
                    {
                        //Initialize mark creation arguments
                        ImGearARTFormsMouseEventArgs args = new ImGearARTFormsMouseEventArgs(null, e);
                        ImGearARTFormsCreateMarkData cd =
                            new ImGearARTFormsCreateMarkData(args, m_ArtForms, controllerCustomData);

                        if (currentMarkController.CanCreateMark(imp, cd))
                        {
                            //Remove points that present a danger for the primitives
                            //with the points closer than one pixel from each other.
                            ImGearPoint[] filteredPoints = ToArrayFiltered(imp);
                            
                            if(currentMarkController.CanCreateMark(filteredPoints, cd))
                            {
                                //Initialize a new instance of ART mark
                                if (currentMarkController is ImageGear.ART.Forms.Processors.MarkControllers.FreehandController
                                    && IsArt30(m_ArtForms))
                                {
                                    //ART 3.0 - treat Polylines and Freehand as one type.
                                    //By default preference is given to Polyline mark
                                    ImGearARTFormsMarkController controller = ImGearARTFormsMarkController.GetCustomController("Polyline");
                                    // If no controller is registered as Polyline, markToCreate
                                    // stays null, nothing is added and the state stays CREATE.
                                    if (controller != null)
                                    {
                                        markToCreate = controller.CreateMark(filteredPoints, cd);
                                    }                                    
                                }
                                else
                                {
                                    markToCreate = currentMarkController.CreateMark(filteredPoints, cd);
                                }
                            }
                            else
                            {
                                //Filtered points do not represent valid set of points.
                                //Discard creation attempt.
                                markToCreate = null;
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                pageView.Update();
                            }
                        }

                        //Load and persist the data 
                        controllerCustomData = cd.CustomData;
                    }

                    if(markToCreate != null)
                    {
                        if (ToolBar.NotifyPreCreateMark != null)
                        {
                            ToolBar.NotifyPreCreateMark(artPage, markToCreate);
                        }
                        ImGearARTFormsMarkCreatingEventArgs argsOnToBeCreated =
                            new ImGearARTFormsMarkCreatingEventArgs(markToCreate);
                        m_ArtForms.FireMarkCreatingEvent(argsOnToBeCreated);

                        if (argsOnToBeCreated.Cancel)
                        {
                            //Creation has been discarded by user
                            SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                            pageView.Update();
                        }
                        else
                        {
                            // Adds the mark carried by the event args rather than the local
                            // reference, then reads it back from the page.
                            markToCreate = artPage.MarkGet(artPage.AddMark(
                                argsOnToBeCreated.Mark,
                                ImGearARTCoordinatesType.IMAGE_COORDINATES));

                            artPage.MarkSelect(markToCreate, true);

                            // What follows depends on the tool. Encryption is applied at once.
                            // Rich text, text, callout, note and typed text are deselected and
                            // opened for editing. In those text cases SetAction runs before
                            // BeginEdit and the CurMark assignment, because its NONE branch clears
                            // CurMark and would end an edit just begun. Other tools, including
                            // TEXT_FROM_FILE and TEXT_STAMP, are only reset.
                            switch(ToolBar.Button)
                            {
                            case ImGearARTMarkType.ENCRYPTION:
                                ((ImGearARTEncryption)markToCreate).Encrypt(PageView.Page);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                break;

                            case ImGearARTMarkType.RICH_TEXT:
                                artPage.MarkSelect(markToCreate, false);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                m_RTFToolBar = new ImGearARTRTFToolBar(PageView, (ImGearARTRichText)markToCreate);
                                m_RTFToolBar.Show();
                                ((ImGearARTRichText)markToCreate).BeginEdit(pageView, pageView.Display);
                                CurMark = markToCreate;
                                break;

                            case ImGearARTMarkType.TEXT:
                                artPage.MarkSelect(markToCreate, false);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                ((ImGearARTText)markToCreate).BeginEdit(pageView, pageView.Display);
                                CurMark = markToCreate;
                                break;

                            case ImGearARTMarkType.TEXT_CALLOUT:
                                artPage.MarkSelect(markToCreate, false);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                ((ImGearARTTextCallout)markToCreate).BeginEdit(pageView, pageView.Display);
                                CurMark = markToCreate;
                                break;

                            case ImGearARTMarkType.TEXT_NOTE:
                                artPage.MarkSelect(markToCreate, false);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                ((ImGearARTNote)markToCreate).BeginEdit(pageView, pageView.Display);
                                CurMark = markToCreate;
                                break;

                            case ImGearARTMarkType.TYPED_TEXT:
                                artPage.MarkSelect(markToCreate, false);
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                ((ImGearARTTypedText)markToCreate).BeginEdit(pageView, pageView.Display);
                                CurMark = markToCreate;
                                break;

                            default:
                                SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                                break;
                            }
                            pageView.Update();
                            // The notification and the created event come after the repaint and
                            // after any edit has begun.
                            if (ToolBar.NotifyCreateMark != null) ToolBar.NotifyCreateMark(artPage, markToCreate);

                            //Fire MarkCreatedEvent
                            ImGearARTFormsMarkCreatedEventArgs argsAfterCreated = new ImGearARTFormsMarkCreatedEventArgs(markToCreate);
                            m_ArtForms.FireMarkCreatedEvent(argsAfterCreated);
                        }
                    }
                    
                    break;

                case ImGearARTFormsAction.SELECT:
                    //Convert screen coordinates into image coordinates...
                    imp = GetImagePoints();

                    // Select all marks that we've selected by marquee...
                    foreach (ImGearARTMark markCurrent in artPage)
                    {
                        // A mark is selected only when its bounds lie entirely inside the
                        // rectangle of the first two image points, edges included. A drag from
                        // (100,100) to (0,0) selects a mark at (10,10)-(50,50) but not one at
                        // (90,90)-(120,120). Marks already selected stay selected.
                        if (imp.Length > 1)
                            if (!(markCurrent.Bounds.Left < Math.Min(imp[0].X, imp[1].X) ||
                                    markCurrent.Bounds.Top < Math.Min(imp[0].Y, imp[1].Y) ||
                                    markCurrent.Bounds.Right > Math.Max(imp[0].X, imp[1].X) ||
                                    markCurrent.Bounds.Bottom > Math.Max(imp[0].Y, imp[1].Y)))
                                artPage.MarkSelect(markCurrent, true);
                    }
                    // Returning to NONE also discards the marquee points.
                    SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);
                    pageView.Update();
                    break;
            }
        }

        /// <summary>
        /// Each move updates the cursor when no button is held and overwrites the last input point
        /// with the pointer, so that point follows the mouse. The current action decides what the
        /// new point does.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            int Dx, Dy;

            // Update cursor whenever it moves
            if (e.Button == MouseButtons.None)
                SetCursor(e.X, e.Y);

            //Update last point
            inputPoints[inputPoints.Length - 1] = new Point (e.X,e.Y);

            ImGearPoint [] imp;
            switch(m_Action)
            {
                case ImGearARTFormsAction.NONE:
                    // Idle moves end here without a repaint.
                    return;

                case ImGearARTFormsAction.BEGIN_MOVE:
                case ImGearARTFormsAction.MOVE:
                    // The first drag event turns a pending move into a real one. This is set
                    // directly, so SetAction's reset of controller data doesn't run.
                    if (m_Action == ImGearARTFormsAction.BEGIN_MOVE)
                        m_Action = ImGearARTFormsAction.MOVE;

                    imp = GetImagePoints();

                    Dx = 0;
                    Dy = 0;

                    //NOTE: Can be multiple selections...across multiple marks of different types
                    //Calculate limit area...
                    if (imp.Length > 1)
                    {
                        // Dx and Dy are the step, in image coordinates, from the anchor to the
                        // current point.
                        Dx = imp[1].X - imp[0].X;
                        Dy = imp[1].Y - imp[0].Y;

                        // The bounds of all selected marks are joined into one rectangle, so the
                        // interaction limiter judges the group as a whole.
                        ImGearRectangle r = null;
                        foreach (ImGearARTMark m in artPage)
                        {
                            if (artPage.MarkIsSelected(m))
                            {
                                if (r != null)
                                {
                                    r.Join(new ImGearPoint(m.Bounds.Left, m.Bounds.Top));
                                    r.Join(new ImGearPoint(m.Bounds.Right, m.Bounds.Bottom));
                                }
                                else
                                    r = new ImGearRectangle(m.Bounds);
                            }
                        }
                        // Evaluate receives Dx and Dy by reference and may change the step before
                        // anything moves.
                        interactionLimiter.Evaluate(r, ref Dx, ref Dy);
                    }
                    
                    // If the step is zero after limiting, nothing moves.
                    if (Dx != 0 || Dy != 0)
                    {
                        foreach (ImGearARTMark m in artPage)
                        {
                            if (artPage.MarkIsSelected(m)) m.Move(Dx, Dy);
                        }
                    }
                    // Resetting the anchor to the pointer makes the next step count only the
                    // movement since this event, so marks never move twice for the same distance.
                    inputPoints[0] = new Point (e.X,e.Y);
                    break;
                
                case ImGearARTFormsAction.RESIZE:
                    //Handling resize state for the ART marks with IMarkController 
                    //implementation
                    if (currentMarkController != null)
                    {
                        //Convert screen coordinates into image coordinates
                        imp = GetImagePoints();

                        // The controller gets the second input point, in image coordinates, as the
                        // new position and resizes CurMark using the data SetCursor prepared.
                        // Without a controller, a resize drag does nothing.
                        ImGearPoint newPoint = new ImGearPoint(imp[1]);
                        currentMarkController.Resize(CurMark, newPoint, currentMarkControllerData);
                    }
                    break;

                case ImGearARTFormsAction.SELECT:
                    break;

                case ImGearARTFormsAction.CREATE:
                    //For some types of marks we want to have an ability to add
                    //extra points to create a mark in response to MouseMove event. 
                    if(ToolBar.Button == ImGearARTMarkType.FREEHAND_LINE)
                    {
                        // Freehand lines gain a point on every move, unless the rollback cuts the
                        // points back instead.
                        if(!PolyMarkCorrection(e.X, e.Y))
                        {
                            inputPoints.Add(new Point(e.X, e.Y));
                        }
                    }
                    break;
            }
            pageView.Update();
        }

        /// <summary>
        /// Decides whether a new point closes a loop on the current poly mark and, if so, rolls the
        /// points back. It scans from the last point down to index 1 for points within
        /// PolyMarkPointRadiusThreshold of (X,Y), measured as the sum of the X and Y distances. For
        /// such a point i, if the squared length of the points from i to the end divided by their
        /// area exceeds PolyMarkAutoRollbackThreshold, the array is cut at i and true is returned,
        /// so the caller doesn't store (X,Y).
        /// </summary>
        private bool PolyMarkCorrection(int X, int Y)
        {
            // correcting new polygon points only if auto correction isn't disabled
            bool corrected = false;
            if(m_ArtForms.IsPolyMarkAutoRollbackEnabled)
            {
                // iterating through all points,
                for(int i = inputPoints.Length - 1; i > 0; --i)
                {
                    // until point is out of threshold
                    float distance = System.Math.Abs(X - inputPoints[i].X) +
                        System.Math.Abs(Y - inputPoints[i].Y);
                    // For example, with a threshold of 5, a click at (12,10) against a point at
                    // (10,8) has distance 4 and is tested.
                    if(distance <= m_ArtForms.PolyMarkPointRadiusThreshold)
                    {
                        // polygon ratio is wide enough to remove last points
                        double area = GetArea(i);
                        double length = GetLength(i);
                        // If the area is zero and the length positive, the ratio is infinite and
                        // beats any finite threshold; if both are zero, the NaN result fails the
                        // comparison.
                        double ratio = length * length / area;
                        if(ratio > m_ArtForms.PolyMarkAutoRollbackThreshold)
                        {
                            // removing last points and stopping
                            corrected = true;
                            // The scan stops at the first point, counting from the newest, that
                            // passes the ratio test; failing points within the radius don't stop
                            // it.
                            inputPoints.Truncate(i);
                            break;
                        }
                   }
               }
            }
            return corrected;
        }

        /// <summary>
        /// Sums the signed cross products of each pair of consecutive points from loopStart to the
        /// end, taken relative to inputPoints[0], and returns the absolute half. With
        /// inputPoints[0] at (0,0) and points (10,0),(10,10) from loopStart, the sum is 10*10 -
        /// 10*0 = 100, giving 50. Opposite windings cancel, and fewer than two points from
        /// loopStart give 0.
        /// </summary>
        private double GetArea(int loopStart)
        {// method that helps automatically rollback continuous polymark
            double area = 0;
            
            // 1/2 area of triangle (0 - 0 first point, i - current point,
            //                                         i + 1 next point)
            // = 1/2 (xi * y(i+1) - x(i+1)* yi)
            for(int i = loopStart; i + 1 < inputPoints.Length; ++i)
            {
                double x1 = inputPoints[i].X - inputPoints[0].X;
                double y1 = inputPoints[i].Y - inputPoints[0].Y;
                double x2 = inputPoints[i + 1].X - inputPoints[0].X;
                double y2 = inputPoints[i + 1].Y - inputPoints[0].Y;
                area += x1 * y2 - x2 * y1;
            }
            return System.Math.Abs(area / 2);
        }

        /// <summary>
        /// Sums the straight segment lengths from loopStart to the last point: (0,0),(3,4),(3,8)
        /// gives 5 + 4 = 9, and a single point gives 0.
        /// </summary>
        private double GetLength(int loopStart)
        {
            // method that helps automatically rollback continuous polymark
            double length = 0;
            
            for(int i = loopStart; i + 1 < inputPoints.Length; ++i)
            {
                length += GetSegmentLength(i);
            }

            return length;
        }

        /// <summary>
        /// Straight-line length from the point at segmentIndex to the next one; GetLength's loop
        /// keeps segmentIndex + 1 inside the array.
        /// </summary>
        private double GetSegmentLength(int segmentIndex)
        {
            double xDelta = inputPoints[segmentIndex].X - inputPoints[segmentIndex + 1].X;
            xDelta *= xDelta;
            double yDelta = inputPoints[segmentIndex].Y - inputPoints[segmentIndex + 1].Y;
            yDelta *= yDelta;
            return System.Math.Sqrt(xDelta + yDelta);
        }

        /// <summary>
        /// Ends use of the processor: it drops the controller, clears CurMark so any text edit is
        /// ended, and unhooks the after-draw handler. The new delegate for the same method and
        /// instance removes the earlier one, because delegate equality compares target and method.
        /// </summary>
        public override void Complete()
        {
            this.currentMarkController = null;
            CurMark = null;
            PageView.AfterDrawEvent -= new EventHandler<ImGearAfterDrawEventArgs>(PageView_AfterDrawEvent);
        }
        
       /// <summary>
       /// The flag is static, so it is shared by every instance.
       /// </summary>
       static bool bInOnScroll = false;  // prevent reentrant calls to OnScroll().

       /// <summary>
       /// Any scroll cancels the current action through SetAction with NONE, which ends drags,
       /// marquees, creations and text edits. The flag ignores scrolls raised while that reset
       /// runs.
       /// </summary>
       internal override void OnScroll (object sender, EventArgs e)
        {
            if(bInOnScroll)
            {
                return;
            }
            bInOnScroll = true;
            
            SetAction(ImGearARTFormsAction.NONE, ImGearARTMarkType.UNKNOWN);

            bInOnScroll = false;
        }
    }
}
