using System.Xml.Serialization;
using ImageGear.Core;
using ImageGear.ART;
using ImageGear.Display.Annotations.Forms;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Data passed with ImGearARTFormsPreview events.
    /// </summary>
    public class ImGearARTFormsPreviewData
    {
        /// <summary>
        /// Initializes the members of the class ImGearARTFormsPreviewData.
        /// </summary>
        /// <param name="graphics">Preview graphics.</param>
        /// <param name="annotator">Annotator for which preview occurs.</param>
        /// <param name="customData">Opaque data which can be provided by processors.</param>
        internal ImGearARTFormsPreviewData(System.Drawing.Graphics graphics, ImGearARTForms annotator, object customData)
        {
            // Graphics and Annotator are set only here; CustomData stays writable so processors
            // can attach their own data later.
            this.Graphics = graphics;
            this.Annotator = annotator;
            this.CustomData = customData;
        }

        /// <summary>
        /// Gets or sets the preview graphics.
        /// </summary>
        public System.Drawing.Graphics Graphics { get; private set; }
        /// <summary>
        /// Gets or sets the annotator for which preview occurs.
        /// </summary>
        public ImGearARTForms Annotator { get; private set; }
        /// <summary>
        /// Gets or sets the opaque data which can be provided by processors.
        /// </summary>
        public object CustomData { get; set; }
    }
}
