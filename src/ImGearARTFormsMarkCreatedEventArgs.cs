using System;

using ImageGear.ART;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Event Arguments for events MarkCreated and BeforeMarkCreated.
    /// </summary>
    public class ImGearARTFormsMarkCreatedEventArgs : System.EventArgs
    {
        private ImGearARTMark mark;
        /// <summary>
        /// Defaults to false; a handler sets it to true to stop the creation.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Intializes the members of the class ImGearARTFormsMarkCreatedEventArgs.
        /// </summary>
        /// <param name="mark">The new mark which is created.</param>
        public ImGearARTFormsMarkCreatedEventArgs(ImGearARTMark mark)
        {
            this.mark = mark;
        }

        /// <summary>
        /// Gets the new mark which is created.
        /// </summary>
        public ImGearARTMark Mark
        {
            get { return mark; }
        }

        /// <summary>
        /// Gets or sets whether to cancel creation.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
