using System;
using System.Windows.Forms;
using ImageGear.ART.Forms.Processors.Helpers;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Mark create data.
    /// </summary>
    public class ImGearARTFormsCreateMarkData
    {
        /// <summary>
        /// Data passed to a controller when a mark is created.
        /// </summary>
        private ImGearARTForms _annotator;
        private ImGearARTFormsMouseEventArgs _mouseArgs;
        private object _customData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImGearARTFormsCreateMarkData"/> class.
        /// </summary>
        /// <param name="mouseArgs">ImGearARTFormsMouseEventArgs object.</param>
        /// <param name="annotator">ImGearARTForms object.</param>
        /// <param name="customData">Object to pass to the create method.</param>
        internal ImGearARTFormsCreateMarkData(ImGearARTFormsMouseEventArgs mouseArgs, ImGearARTForms annotator, object customData)
        {
            // Annotator and MouseArgs are fixed after construction. Only CustomData can be changed
            // later.
            this.MouseArgs = mouseArgs;
            this.Annotator = annotator;
            this.CustomData = customData;
        }

        /// <summary>
        /// ImGearARTForms object.
        /// </summary>
        public ImGearARTForms Annotator
        {
            get { return this._annotator; }
            private set { this._annotator = value; }
        }

        /// <summary>
        /// ImGearARTFormsMouseEventArgs object.
        /// </summary>
        public ImGearARTFormsMouseEventArgs MouseArgs
        {
            get { return this._mouseArgs; }
            private set { this._mouseArgs = value; }
        }

        /// <summary>
        /// Object to pass to the create method.
        /// </summary>
        public object CustomData
        {
            // The caller may set this to null. Its meaning is decided by the controller that reads
            // it.
            get { return this._customData; }
            set { this._customData = value; }
        }

    }
}
