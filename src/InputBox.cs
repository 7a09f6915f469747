/*
 * Modal single-line text prompt with two modes. The plain prompt can be masked for passwords, and
 * its result is read through DlgText after it closes with OK. The find prompt turns OK into a Find
 * button that repeatedly calls a callback while the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ImageGear.ART.Forms
{
	public class InputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private TextBox txtText;
		private System.Windows.Forms.Label lblCaption;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private FindProc m_FindProc = null;
        private int      m_StartPos = 0;
        /// <summary>
        /// Called with the dialog and the position to search from; its return value becomes the
        /// start position for the next Find click.
        /// </summary>
        public delegate  int FindProc(InputBox dialog, int startPosition);

        public InputBox(String title, String caption, String text, Boolean isPassword)
        {
            InitializeComponent();
            this.Text = title;
            lblCaption.Text = caption;
            txtText.Text = text;
            if (isPassword)
                txtText.PasswordChar = '*';
        }

        // constructor for findText. Need to show the last found text
        public InputBox(String title, String caption, String findText, FindProc findCallback, int startPosition)
        {
            InitializeComponent();
            this.Text = title;
            lblCaption.Text = caption;
            txtText.Text = findText;
            btnOK.Text = "Find";
            m_FindProc = findCallback;
            m_StartPos = startPosition;
        }

        public string DlgText
        {
            get { return txtText.Text; }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The button caption is the mode flag, so changing the Find text changes which mode
            // this branch detects.
            if (btnOK.Text == "Find")
            {
                if (m_FindProc != null)
                {
                    // The button's DialogResult is OK, which would close the dialog; resetting the
                    // form result to None keeps it open for the next search. Without a callback
                    // the dialog closes with OK.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    m_StartPos = m_FindProc(this, m_StartPos);
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InputBox));
            this.lblCaption = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(8, 8);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(304, 64);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "xxx";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(8, 88);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(384, 20);
            this.txtText.TabIndex = 1;
            this.txtText.Text = "xxx";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(320, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // InputBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(402, 120);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "xxx";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
