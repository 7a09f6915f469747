using System;
using System.Windows.Forms;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Creates Mark event args.
    /// </summary>
    public class ImGearARTFormsMouseEventArgs : EventArgs
    {
        /// <summary>
        /// Event data that links a mark with the mouse event that created or changed it.
        /// </summary>
        private ImGearARTMark mark;
        private MouseEventArgs eventData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mark">Created mark</param>
        /// <param name="args">Mouse event args</param>
        internal ImGearARTFormsMouseEventArgs(ImGearARTMark mark, MouseEventArgs args)
        {
            // Both values are stored as given, so either may be null.
            this.mark = mark;
            this.eventData = args;
        }

        /// <summary>
        /// ImGearARTMark object
        /// </summary>
        public ImGearARTMark Mark
        {
            get
            {
                return this.mark;
            }
        }
        
        /// <summary>
        /// Returns mouse event arguments.
        /// </summary>
        public MouseEventArgs  EventData
        {
            get {return this.eventData;}
        }

    }
}
