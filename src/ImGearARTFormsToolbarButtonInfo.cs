/*
 * Carries three values for a toolbar button (a user type string, a tooltip string and a bitmap
 * image) in plain fields behind get/set properties that store and return whatever they are given,
 * including null.
 */
using ImageGear.ARTEngine;
using ImageGear.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageGear.ART.Forms
{
    #region ImGearARTFormsToolbarButtonInfo

    public class ImGearARTFormsToolbarButtonInfo
    {
        #region fields/properties ======================================================
        #region -- UserType

        private String userType;

        public String UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        #endregion

        #region -- Tooltip

        private String tooltip;

        public String Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }
        #endregion

        #region -- Image

        private Bitmap image;

        /// <summary>
        /// The setter keeps the caller's Bitmap reference without copying it, so later changes to
        /// that bitmap or its disposal elsewhere show through this property.
        /// </summary>
        public Bitmap Image
        {
            get { return image; }
            set { image = value; }
        }
        #endregion
        #endregion
    }
    #endregion
}
