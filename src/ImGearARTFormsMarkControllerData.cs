using System;
using System.Windows.Forms;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// The mark controllers data.
    /// </summary>
    /// <remarks>
    /// Can be cached.
    /// Used to allow multiple controllers work in multiple threads.
    /// </remarks>
    public class ImGearARTFormsMarkControllerData
    {
        #region Fields
        
        /// <summary>
        /// One instance holds the state of a single interaction, so controllers share no state
        /// through fields of their own.
        /// </summary>
        ImGearARTForms _Annotator;
        ImGearARTFormsResizeType _ResizeType;
        int _PointId;
        int _ClickPrecision;
        Cursor _Cursor;
        object _CustomData;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImGearARTFormsMarkControllerData"/> class.
        /// </summary>
        /// <param name="annotator">Invoking ART component.</param>
        /// <param name="customData">The custom data to store inside.</param>
        internal ImGearARTFormsMarkControllerData(ImGearARTForms annotator, Object customData)
        {
            // Defaults: point-style resize, no special point grabbed, and an arrow cursor.
            this.ResizeType = ImGearARTFormsResizeType.Point;
            this.PointId = -1;
            // Click hit tests allow a tolerance of 2 units by default.
            this.ClickPrecision = 2;
            this.Cursor = Cursors.Arrow;
            this.Annotator = annotator;
            this.CustomData = customData;
        }

        #endregion

        #region Properties.

        /// <summary>
        /// The <see cref="ImGearARTForms"/> that initialized the instance.
        /// </summary>
        public ImGearARTForms Annotator
        {
            get { return _Annotator; }
            // Fixed at construction, so the data always refers to the annotator that created it.
            private set { _Annotator = value; }
        }

        /// <summary>
        /// What kind of shape should the controller draw.
        /// </summary>
        public ImGearARTFormsResizeType ResizeType
        {
            get { return _ResizeType; }
            set { _ResizeType = value; }
        }

        /// <summary>
        /// The id of the fixed point (usually -1 because resizing is connected to 
        /// dragging the corners of the mark).
        /// </summary>
        public int PointId
        {
            // -1 selects ordinary corner resizing; a non-negative value selects a mark-specific
            // point, such as 0 for a text callout.
            get { return _PointId; }
            set { _PointId = value; }
        }

        /// <summary>
        /// The precision of the Click method.
        /// </summary>
        public int ClickPrecision
        {
            get { return _ClickPrecision; }
            set { _ClickPrecision = value; }
        }

        /// <summary>
        /// The cursor type.
        /// </summary>
        /// <seealso cref="System.Windows.Forms.Cursor"/>
        public Cursor Cursor
        {
            get { return _Cursor; }
            set { _Cursor = value; }
        }

        /// <summary>
        /// The custom data to be stored inside.
        /// </summary>
        public Object CustomData
        {
            // Opaque to this class; it is stored and returned without being read.
            get { return _CustomData; }
            set { _CustomData = value; }
        }

        #endregion
    } // class ImGearARTFormsMarkControllerData
} // namespace ImageGear.ART.Forms
