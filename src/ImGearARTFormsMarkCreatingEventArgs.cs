using System;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Data of <see cref="ImGearARTForms.MarkCreating"/> event
    /// </summary>
    public class ImGearARTFormsMarkCreatingEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of the <see cref="ImGearARTFormsMarkCreatingEventArgs"/> class.
        /// </summary>
        /// <param name="mark">Mark</param>
        public ImGearARTFormsMarkCreatingEventArgs(ImGearARTMark mark)
        {
            // The mark is stored once; the Mark property has no setter.
            this.mark = mark;
        }

        #region [ Properties ]

        ImGearARTMark mark;
        /// <summary>
        /// Gets a mark.
        /// </summary>
        public ImGearARTMark Mark
        {
            get { return mark; }
        }

        /// <summary>
        /// Defaults to false, so creation goes ahead unless a handler sets it.
        /// </summary>
        Boolean cancel;
        /// <summary>
        /// Gets or sets a specified value indicating whether the marking should be canceled.
        /// </summary>
        public Boolean Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        #endregion
    }
}
