using System;
using System.Windows.Forms;
using System.Drawing;
using ImageGear.ART.Forms;
using ImageGear.ART.Forms.Processors.Helpers;
using ImageGear.ART.Forms.Processors.MarkControllers;
using ImageGear.ART.Forms.Processors;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Windows.Forms;
using ImageGear.ART;

namespace ImageGear.ART.Forms.Processors
{
    /// <summary>
    /// The base abstract class for all annotation processors.
    /// </summary>
    internal abstract class ImGearARTProcessor
    {
        /// <summary>
        /// PageView object for drawing.
        /// </summary>
        protected ImGearPageView pageView = null;
        /// <summary>
        /// Drawing graphics object
        /// </summary>
        protected Graphics graphics = null;
        /// <summary>
        /// New page being processed.
        /// </summary>
        protected ImGearARTPage artPage = null;
        /// <summary>
        /// The current interaction area.
        /// </summary>
        protected ImGearARTInteractionArea interactionArea;
        /// <summary>
        /// A helper object for limiting the interaction area.
        /// </summary>
        protected InteractionAreaLimiter interactionLimiter;
        /// <summary>
        /// The current mark in processing.
        /// </summary>
        protected ImGearARTMark currentMark = null;
        /// <summary>
        /// Sets the cursor.
        /// </summary>
        /// <param name="X">X coordinate.</param>
        /// <param name="Y">Y coordinate.</param>
        public abstract void SetCursor(int X, int Y);
        /// <summary>
        /// Mutliple Point Selection which save mouse down x and y locations.
        /// </summary>
        protected PointArray inputPoints;

        /// <summary>
        /// This is action which will be performed on HotSpot object in Run processor.
        /// </summary>
        public ImGearARTForms.DelegateHotSpotAction HotSpotAction = null;
        /// <summary>
        /// This is action which will be performed on Button object in Run processor.     
        /// </summary>
        public ImGearARTForms.DelegateButtonAction ButtonAction = null;
        /// <summary>
        /// Small helper bool variable to switch between mark selection methods:
        /// "on click" and "on rectangle".
        /// </summary>
        public bool AggregateSelect = false;
        /// <summary>
        /// The reference to the ImGearToolBar object for drawing page tools.
        /// <b>tool1.tif</b> and <b>tool2.tif</b> images can be defined.
        /// </summary>
        public ImGearARTToolBar ToolBar = null;

        /// <summary>
        /// The ImGearARTProcessor constructor.
        /// </summary>
        /// <param name="PageView">The ImGearPageView object for drawing.</param>
        /// <param name="Page">The ImGearARTPage object being processed.</param>
        public ImGearARTProcessor(ImGearPageView PageView, ImGearARTPage Page)
        {
            // Goes through the PageView setter, so the scroll handler and the Graphics object are
            // set up before any hit test runs.
            this.PageView = PageView;
            artPage = Page;
            interactionLimiter = new InteractionAreaLimiter(this);
            interactionArea = ImGearARTInteractionArea.Device;
            inputPoints = new PointArray(interactionLimiter, 1);
        }

        /// <summary>
        /// The PageView property.
        /// </summary>
        public ImGearPageView PageView
        {
            set
            {
                pageView = value;
                // Every assignment adds another handler without removing the previous one, so
                // setting the same view twice makes OnScroll run twice per scroll.
                pageView.Scroll += new ScrollEventHandler(OnScroll);
                graphics = value.CreateGraphics();
            }
            get
            {
                return pageView;
            }
        }
        /// <summary>
        /// The graphics object in processing.
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                return graphics;
            }
        }
        /// <summary>
        /// The Page property.
        /// </summary>
        public virtual ImGearARTPage Page
        {
            set
            {
                // Finishes pending work on the old page before switching pages.
                Complete();
                artPage = value;
            }
            get
            {
                return artPage;
            }
        }
        /// <summary>
        /// Interaction area property.
        /// </summary>
        public virtual ImGearARTInteractionArea InteractionArea
        {
            set
            {
                interactionArea = value;
            }
            get
            {
                return interactionArea;
            }
        }

        ///////////////////////////////////////////////////////////////////
        // HitTest.

        /// <summary>
        /// HitTest function.
        /// It is used to determine if a point is located within an annotation object.
        /// </summary>
        /// <param name="X">X coordinate of a point.</param>
        /// <param name="Y">Y coordinate of a point.</param>
        /// <returns></returns>
        public int HitTest(int X, int Y)
        {
            // Probes the point itself and then offsets of 1 and 2 pixels left, right, up and down,
            // so thin marks can be hit without exact aim.
            ImGearPoint[] imgP = new ImGearPoint[9];
            imgP[0].X = X;
            imgP[0].Y = Y;
            imgP[1].X = X - 1;
            imgP[1].Y = Y;
            imgP[2].X = X + 1;
            imgP[2].Y = Y;
            imgP[3].X = X - 2;
            imgP[3].Y = Y;
            imgP[4].X = X + 2;
            imgP[4].Y = Y;
            imgP[5].X = X;
            imgP[5].Y = Y - 1;
            imgP[6].X = X;
            imgP[6].Y = Y + 1;
            imgP[7].X = X;
            imgP[7].Y = Y - 2;
            imgP[8].X = X;
            imgP[8].Y = Y + 2;


            int ret = -1;
            for (int i = 0; i < imgP.Length; i++)
            {
                // The first probe that hits decides the result; -1 means no probe hit any mark.
                ret = artPage.HitTest(imgP[i], pageView, pageView.Display, graphics, 0, 0);
                if (ret >= 0)
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The mouse down message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public abstract void MouseDown(object sender, MouseEventArgs e);
        /// <summary>
        /// The mouse up message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public abstract void MouseUp(object sender, MouseEventArgs e);
        /// <summary>
        /// The mouse move message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public abstract void MouseMove(object sender, MouseEventArgs e);
        /// <summary>
        /// The Complete function.
        /// Used for completing all operations crrently in processing. 
        /// </summary>
        public abstract void Complete();

        /// <summary>
        /// Each processor reacts to scrolling of the page view; the subscription is made in the
        /// PageView setter.
        /// </summary>
        internal abstract void OnScroll(object sender, EventArgs e);
    }

   
    /// <summary>
    ///  ImGearARTRunProcessor
    ///  Run Processor
    /// </summary>
    internal sealed class ImGearARTRunProcessor : ImGearARTProcessor
    {
        /// <summary>
        /// Only one 3D toolbar is open at a time, and it is tied to the mark held in currentMark.
        /// </summary>
        private ImGearART3DToolBar m_3DToolBar = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="PageView">The ImGearPageView object.</param>
        /// <param name="Page">The ImGearARTPage object.</param>
        public ImGearARTRunProcessor(ImGearPageView PageView, ImGearARTPage Page)
            : base(PageView, Page)
        {
        }

        /// <summary>
        /// The Page property.
        /// </summary>
        public override ImGearARTPage Page
        {
            set
            {
                // Unlike the base setter, this skips Complete and only closes any 3D toolbar.
                artPage = value;
                Show3DToolbar(null);
            }
            get
            {
                return artPage;
            }
        }

        /// <summary>
        /// Checks whether to show the 3D image toolbar.
        /// </summary>
        /// <param name="Mark"></param>
        /// <returns></returns>
        private bool Is3DImage(ImGearARTMark Mark)
        {
            ImGearPage page = null;
            if (Mark is ImGearARTImage)
                page = (Mark as ImGearARTImage).Page;
            if (Mark is ImGearARTImageEmb)
                page = (Mark as ImGearARTImageEmb).Page;

            return page != null;
        }

        /// <summary>
        /// Sets the cursor coordinates.
        /// </summary>
        /// <param name="X">X coordinate.</param>
        /// <param name="Y">Y coordinate.</param>
        public override void SetCursor(int X, int Y)
        {
            if (HitTest(X, Y) >= 0)
                pageView.Cursor = Cursors.Hand;
            else
                pageView.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // A click of any button on empty space closes the 3D toolbar; only left clicks act on
            // marks.
            int ret = HitTest(e.X, e.Y);
            if (ret < 0)
            {
                Show3DToolbar(null);
                return;
            }

            if (e.Button != MouseButtons.Left)
                return;

            // The clicked mark is copied to this.currentMark only in the branches that need
            // MouseUp or MouseMove to see it.
            ImGearARTMark clickedMark = Page.MarkGet(ret);

            if (clickedMark.Type == ImGearARTMarkType.Audio)
            {
                Sound.Play((clickedMark as ImGearARTAudio).FileName);
            }
            else if (clickedMark.Type == ImGearARTMarkType.Encryption)
            {
                InputBox dlg = new InputBox("Password", "Please enter password to see this part of image.", "", true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ImGearARTEncryption emark = (ImGearARTEncryption)clickedMark;
                    if (emark.Password == dlg.DlgText)
                    {
                        artPage.MarkRemove(clickedMark);
                        // After a correct password the mark is removed, so the field is set to
                        // null and MouseUp has nothing to act on.
                        clickedMark = null;
                    }
                    else
                        MessageBox.Show("Incorrect password!", "Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                dlg.Dispose();
                this.currentMark = clickedMark;
                pageView.Update();
            }
            else if (clickedMark.Type == ImGearARTMarkType.HotSpot)
            {
                if (null != HotSpotAction)
                    HotSpotAction(clickedMark as ImGearARTHotSpot);
            }
            else if (clickedMark.Type == ImGearARTMarkType.Button)
            {
                (clickedMark as ImGearARTButton).State = ImGearARTButtonState.Pushed;
                // The button stays pushed until MouseUp restores Normal and runs ButtonAction.
                this.currentMark = clickedMark;
                pageView.Update();
            }
            else if (clickedMark.Type == ImGearARTMarkType.Image3D)
            {
                // Show3DToolbar sets the field currentMark, so the drag that follows goes to the
                // toolbar.
                Show3DToolbar(clickedMark);
                if (null != m_3DToolBar)
                    m_3DToolBar.OnMouseDown(e);
            }
        }

        private void Show3DToolbar(ImGearARTMark Mark)
        {
            bool bToolBarShown = false;

            if (m_3DToolBar != null)
            {
                // A toolbar the user has hidden, or one that belongs to another mark, is thrown
                // away so it can be built again; with no mark any toolbar is closed, even when
                // currentMark has since been cleared.
                if (m_3DToolBar.Visible == false || Mark == null || Mark != currentMark)
                {
                    m_3DToolBar.Close();
                    m_3DToolBar = null;
                }
            }

            // A toolbar is built only for a new mark, or when the same mark has lost its toolbar.
            if (Mark != null && (Mark != currentMark || m_3DToolBar == null))
            {
                //Check to see if we need to show the toolbar.
                if (Is3DImage(Mark))
                {
                    ImGearPoint[] point = new ImGearPoint[1];
                    point[0].X = Mark.Bounds.Left;
                    point[0].Y = Mark.Bounds.Top;
                    artPage.ConvertCoordinates(pageView, pageView.Display, graphics, ImGearCoordConvModes.ImageToDevice, point);
                    System.Drawing.Point pt = new System.Drawing.Point(point[0].X, point[0].Y);
                    pt = pageView.PointToScreen(pt);
                    // Places the toolbar 64 pixels above the mark's top-left corner on screen,
                    // clamped to the top of the screen; a mark at screen Y 40 gets a toolbar at Y
                    // 0.
                    pt.Y -= 64;
                    if (pt.Y < 0)
                        pt.Y = 0;


                    try
                    {
                        m_3DToolBar = new ImGearART3DToolBar(PageView, Mark);
                        m_3DToolBar.SetBounds(pt.X, pt.Y, 0, 0, BoundsSpecified.Location);
                        m_3DToolBar.Show();
                        bToolBarShown = true;
                    }
                    catch (Exception)
                    {
                        //Just don't bother showing our toolbar if there was a problem
                    }
                }
            }

            // If no toolbar was created, any toolbar that does not belong to Mark is closed, so a
            // failed or skipped build never leaves a toolbar for the wrong mark.
            if (!bToolBarShown)
            {
                if (m_3DToolBar != null)
                {
                    if (Mark != currentMark)
                    {
                        m_3DToolBar.Close();
                        m_3DToolBar = null;
                    }
                }
            }

            // Must run last, because every comparison above relies on the previous currentMark.
            currentMark = Mark;
        }

        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (currentMark == null)
                return;

            switch (currentMark.Type)
            {
                case ImGearARTMarkType.Button:
                    (currentMark as ImGearARTButton).State = ImGearARTButtonState.Normal;
                    pageView.Update();
                    if (null != ButtonAction)
                        ButtonAction(currentMark as ImGearARTButton);
                    // Clearing the mark keeps a later MouseUp from firing the button action a
                    // second time.
                    currentMark = null;
                    break;

                case ImGearARTMarkType.Image3D:
                    {
                        if (null != m_3DToolBar)
                            m_3DToolBar.OnMouseUp();
                    }
                    break;
            }
        }
        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None)
                SetCursor(e.X, e.Y);

            // Records the pointer position in the last slot whether or not a button is held.
            inputPoints[inputPoints.Length - 1] = new Point(e.X, e.Y);

            if (e.Button != MouseButtons.Left)
                return;
            if (currentMark == null)
                return;
            switch (currentMark.Type)
            {
                case ImGearARTMarkType.Image3D:
                    {
                        if (null != m_3DToolBar)
                        {
                            m_3DToolBar.OnMouseMove(e);
                            // Repaints after each drag step so the toolbar's change can be seen
                            // straight away.
                            pageView.Update();
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Complete
        /// </summary>
        public override void Complete()
        {
            Show3DToolbar(null);
        }


        internal override void OnScroll(object sender, EventArgs e)
        {
        }

    }
}
