/*
 * Shows a borderless, centred window with the program's name and starts a timer whose first tick
 * stops the timer and disposes the form. ShowForm keeps no reference, so that tick is the only
 * thing that ends the splash.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Small borderless window with the program's name, shown while the main window loads. It
    /// closes itself after two seconds.
    /// </summary>
    public class frmSplash : Form
    {
        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Timer tmrClose;
        #endregion

        #region Constructor

        public frmSplash()
        {
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(300, 100);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Recipe Convertor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrClose
            // 
            this.tmrClose.Interval = 2000;
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recipe Convertor";
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Shows the splash and returns at once, so the caller's Load goes on while it is shown.
        /// </summary>
        public static void ShowForm()
        {
            frmSplash objfrmSplash = new frmSplash();
            objfrmSplash.Show();
            // The timer starts after Show, so the two seconds count from when the window appears.
            objfrmSplash.tmrClose.Start();
        }
        #endregion

        #region Event Handlers

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // Dispose rather than Close: while the registration dialog is modal, Close leaves the
            // splash open.
            tmrClose.Stop();
            // Disposing the form also disposes the timer, which InitializeComponent placed in
            // components.
            Dispose();
        }
        #endregion
    }
}
