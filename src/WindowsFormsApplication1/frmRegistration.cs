/*
 * Loads any stored name and e-mail address into two text boxes when the form is built, and sets
 * Complete from whether both hold text. On Register it writes the trimmed values back to the
 * user's isolated storage. ReadRegistration and btnRegister_Click are the only places that set
 * Complete, and both rely on BothFilled for the same rule. Cancel closes the dialog through its
 * DialogResult without writing anything.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks for the user's name and e-mail address and keeps them in a small file in the user's
    /// isolated storage. Complete is true once both are stored.
    /// </summary>
    public class frmRegistration : Form
    {
        #region Private Constants

        /// <summary>
        /// File name inside the per-user, per-assembly isolated store, so each user keeps a
        /// separate registration.
        /// </summary>
        private const string strRegistrationFile = "Registration.txt";
        #endregion

        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblEmail;
        /// <summary>
        /// The text boxes are public so code outside the form can read the values read back from
        /// the store.
        /// </summary>
        public System.Windows.Forms.TextBox tbName;
        public System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnCancel;
        #endregion

        #region Private Variables
        private bool blnComplete;
        #endregion

        #region Constructor

        /// <summary>
        /// Reads the stored registration, if there is one, into the boxes.
        /// </summary>
        public frmRegistration()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the text boxes that ReadRegistration
            // fills.
            ReadRegistration();
        }
        #endregion

        #region Public Properties

        public bool Complete
        {
            get { return blnComplete; }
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
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 12);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(316, 20);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Please register your copy of Recipe Convertor.";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 45);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(78, 42);
            this.tbName.MaxLength = 50;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(250, 20);
            this.tbName.TabIndex = 2;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(12, 75);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(60, 20);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "E-mail:";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(78, 72);
            this.tbEmail.MaxLength = 100;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(250, 20);
            this.tbEmail.TabIndex = 4;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(172, 108);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 5;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(253, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmRegistration
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 143);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegistration";
            this.Text = "Registration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The file holds the name on its first line and the e-mail address on its second.
        /// </summary>
        private void ReadRegistration()
        {
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (isf.FileExists(strRegistrationFile))
                {
                    using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(strRegistrationFile, FileMode.Open, FileAccess.Read, isf)))
                    {
                        tbName.Text = reader.ReadLine();
                        tbEmail.Text = reader.ReadLine();
                    }
                }
            }
            // Runs whether or not the file exists; with no file both boxes stay empty and Complete
            // is false.
            blnComplete = BothFilled();
        }

        private bool BothFilled()
        {
            // Trim makes a value of only spaces count as empty: " " becomes "" and the check
            // fails.
            return tbName.Text.Trim() != "" && tbEmail.Text.Trim() != "";
        }

        private void WriteRegistration()
        {
            // FileMode.Create replaces any earlier registration, so the file holds only the two
            // lines written last.
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForAssembly())
            using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(strRegistrationFile, FileMode.Create, FileAccess.Write, isf)))
            {
                writer.WriteLine(tbName.Text.Trim());
                writer.WriteLine(tbEmail.Text.Trim());
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Both fields are needed. An empty one is refused and the dialog stays open.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (!BothFilled())
            {
                MessageBox.Show("Please enter your name and your e-mail address.");
            }
            else
            {
                WriteRegistration();
                // Complete is set only after the write returns, so an exception while writing
                // leaves it false.
                blnComplete = true;
                // Setting DialogResult closes the modal dialog and hands OK to the caller of
                // ShowDialog.
                DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
