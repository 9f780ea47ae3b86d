/*
 * Runs a four-page recipe scaler. The user enters ingredient rows with a unit and an amount, gives
 * the original and the wanted portion counts, and can add a method; each ingredient is then
 * rescaled and shown in its original unit, a metric unit and an imperial unit. Ingredient rows are
 * built at run time on pnlIngredients and found again only by name with a row-number suffix, so
 * AddLine, DeleteLine, DeleteAllLines, DoList, SaveRecipe and LoadRecipe all depend on rows being
 * numbered 1 to IngredientCount with no gap. DoList turns the rows into text, and the summary
 * page, the clipboard copy and the printed pages all take its output. Page changes go through the
 * Show...Page methods, which set a one-shot flag; tabRecipe_Selecting cancels any tab change made
 * without it. Recipes are saved to an XML file and loaded from it, and its elements are read back
 * in the order they were written.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO.IsolatedStorage;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;

namespace WindowsFormsApplication1
{
    public class frmRecipe : Form
    {
        #region Private Constants

        /// <summary>
        /// Short descriptions, one per unit. Each is the key that GetOriginal, GetMetric and
        /// GetImperial switch on, the Units text that SaveRecipe writes, and the value getIndex
        /// matches on load.
        /// </summary>
        private const string strTypeMass = "Mass";
        private const string strTypeLength = "Length";
        private const string strTypeVolume = "Volume";
        private const string strTypeOther = "Other";
        private const string strCM = "cm";
        private const string strCup = "cup";
        private const string strDl = "dl";
        /// <summary>
        /// Short description of the "each or whole" entry; all three columns show its scaled count
        /// unconverted.
        /// </summary>
        private const string strOff = "off";
        private const string strFlOz = "fl oz";
        private const string strGram = "g";
        private const string strGal = "gal";
        private const string strGill = "gill";
        private const string strIn = "in";
        private const string strKg = "kg";
        private const string strLitre = "l";
        private const string strMg = "mg";
        private const string strMl = "ml";
        private const string strMM = "mm";
        private const string strOz = "oz";
        private const string strPt = "pt";
        private const string strLb = "lb";
        /// <summary>
        /// The pounds-and-ounces unit, the only one that uses the row's second amount box; its
        /// Original and Imperial columns come from myMass rather than from formatNumber.
        /// </summary>
        private const string strLbOz = "lbOz";
        private const string strQt = "qt";
        private const string strTbsp = "tbsp";
        private const string strTsp = "tsp";
        /// <summary>
        /// Must stay in step with the column widths in DoList. Also heads the list in
        /// btnCopy_Click and FillTextBoxIngredients.
        /// </summary>
        private const string strIngredientListHeader = " #  Ingredient                       Original      Metric         Imperial";
        /// <summary>
        /// Vertical pixels between ingredient rows. AddLine and DeleteLine both place row n at 26 ×
        /// (n − 1) + 8, so row 3 sits at 60.
        /// </summary>
        private const int intPanelRowSpacing = 26;
        /// <summary>
        /// These x positions lay out one ingredient row.
        /// </summary>
        private const int intLblIngredientNumber = 20;
        private const int intTbIngredient = 40;
        private const int intCbUnit = 210;
        private const int intTbAmount = 440;
        /// <summary>
        /// The "lb" label, the ounce box and the ounce label at 485, 500 and 525 only stand clear
        /// beside the amount box when comboBoxProcessChange narrows that box for pounds-and-ounces.
        /// </summary>
        private const int intLblUnitA = 485;
        private const int intTbAmountB = 500;
        private const int intLblUnit = 525;
        private const int intBtnDelete = 580;
        /// <summary>
        /// Tab-index step per row: the controls of row n take tab indexes counted from 5 × (n − 1),
        /// so row 3 starts at 10.
        /// </summary>
        private const int intColumnsInTable = 5;
        #endregion

        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ralveLionetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newRecipeToolStripMenuItem;
        private System.Windows.Forms.TabPage tabNewRecipe;
        private System.Windows.Forms.Button btnNewRecipeBack;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.RichTextBox rtbNewRecipe;
        private System.Windows.Forms.TabPage tabMethod;
        private System.Windows.Forms.Button btnMethodNext;
        public System.Windows.Forms.TextBox tbMethod;
        private System.Windows.Forms.TabPage tabPortions;
        private System.Windows.Forms.Button btnPortionsNext;
        public System.Windows.Forms.TextBox tbNewPortions;
        public System.Windows.Forms.TextBox tbPortions;
        private System.Windows.Forms.Label lblNewRecipePortions;
        private System.Windows.Forms.Label lblPortions;
        private System.Windows.Forms.TabPage tabAddIngredients;
        private System.Windows.Forms.Button btnIngredientsNext;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblIngredient;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Label lblUnitOfMeasure;
        public System.Windows.Forms.Panel pnlIngredients;
        public System.Windows.Forms.TextBox tbRecipeName;
        private System.Windows.Forms.Label lblRecipeName;
        private System.Windows.Forms.TabControl tabRecipe;
        private System.Windows.Forms.Button btnMethodBack;
        private System.Windows.Forms.Button btnPortionsBack;
        private System.Windows.Forms.Label lblMethodInstructions;
        #endregion

        #region Private Variables
        /// <summary>
        /// Unit table filled in frmRecipe_Load. Each row's combo box lists the entries in this
        /// order, so a combo's SelectedIndex is an index into this array.
        /// </summary>
        private clsConversion[] myConversion;   // Conversion Array
        /// <summary>
        /// Shared converters. Each case in GetMetric and GetImperial sets one unit property and
        /// reads another straight after, so these objects only hold the last value set.
        /// </summary>
        private clsLength myLength;             // Length Object
        private clsMass myMass;                 // Mass Object
        private clsVolume myVolume;
        /// <summary>
        /// 0 is Ingredients, 1 Portions, 2 Method and 3 New Recipe. It is set by the Show...Page
        /// methods and read by tabRecipe_Selecting to restore the current page.
        /// </summary>
        private int intPageNumber;              // Declare variable to keep track of what page number we are up to in the cooking recipe.
        private string strMethod = "";          // Method of the cooking recipe
        /// <summary>
        /// One-shot permission for the next tab change. The Show...Page methods set it, and
        /// tabRecipe_Selecting clears it when it lets that change through.
        /// </summary>
        private bool blnMyChange;
        /// <summary>
        /// False while a key other than Return is held in a unit box, so scrolling through the list
        /// by keyboard does not apply each unit in turn.
        /// </summary>
        private bool blnChangeAllowed = true;
        /// <summary>
        /// Text still to print. DrawNewRecipe2 cuts off what each page draws, and
        /// InitialiseDrawNewRecipe2 refills both strings before a job.
        /// </summary>
        private string strIngredientListToPrint;
        private string strMethodToPrint;
        /// <summary>
        /// Number of the page being drawn, starting at 1. It decides whether the Portions line is
        /// drawn and which "(Continued)" titles appear.
        /// </summary>
        private int intPrintPageNumber;
        private bool blnPrintToPrinter;         // Set while the preview's Print button prints
        /// <summary>
        /// Number of ingredient rows on the panel, the trailing blank row included. Rows carry
        /// suffixes 1 to this value, and AddLine keeps it at 50 or below.
        /// </summary>
        private int IngredientCount;

        // Declare our fonts so that we can reuse them
        Font fnt10Plain = new Font("Courier New", 13, FontStyle.Regular, GraphicsUnit.Pixel);
        Font fnt10PlainUnderlined = new Font("Courier New", 13, FontStyle.Underline, GraphicsUnit.Pixel);
        Font fnt10Bold = new Font("Courier New", 13, FontStyle.Bold, GraphicsUnit.Pixel);
        Font fnt10BoldUnderlined = new Font("Courier New", 13, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Pixel);
        /// <summary>
        /// Every font is Courier New, which is monospaced, so the fixed-width columns from DoList
        /// stay under strIngredientListHeader on screen and on paper; only the title is larger, at
        /// 19 px.
        /// </summary>
        Font fntTitle = new Font("Courier New", 19, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Pixel);
        
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls, then hooks the print preview's toolbar.
        /// InitializeComponent must come first because the loop walks printPreviewDialog1's child
        /// controls.
        /// </summary>
        public frmRecipe()
        {
            InitializeComponent();
            // Under Mono the print preview's own Print button does not print, so it is joined to
            // printPreviewToolBar_ButtonClick.
            foreach (Control control in printPreviewDialog1.Controls)
                if (control is ToolBar)
                    ((ToolBar)control).ButtonClick += printPreviewToolBar_ButtonClick;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal of the component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four tabs in wizard order (Ingredients, Portions, Method, New Recipe)
        /// with Back and Next buttons, the File and Help menus, and the print components. The two
        /// portion boxes get their Validating handler later, in frmRecipe_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecipe));
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newRecipeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ralveLionetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabNewRecipe = new System.Windows.Forms.TabPage();
            this.btnNewRecipeBack = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.rtbNewRecipe = new System.Windows.Forms.RichTextBox();
            this.tabMethod = new System.Windows.Forms.TabPage();
            this.btnMethodBack = new System.Windows.Forms.Button();
            this.btnMethodNext = new System.Windows.Forms.Button();
            this.tbMethod = new System.Windows.Forms.TextBox();
            this.tabPortions = new System.Windows.Forms.TabPage();
            this.btnPortionsBack = new System.Windows.Forms.Button();
            this.btnPortionsNext = new System.Windows.Forms.Button();
            this.tbNewPortions = new System.Windows.Forms.TextBox();
            this.tbPortions = new System.Windows.Forms.TextBox();
            this.lblNewRecipePortions = new System.Windows.Forms.Label();
            this.lblPortions = new System.Windows.Forms.Label();
            this.tabAddIngredients = new System.Windows.Forms.TabPage();
            this.btnIngredientsNext = new System.Windows.Forms.Button();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblIngredient = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblUnitOfMeasure = new System.Windows.Forms.Label();
            this.pnlIngredients = new System.Windows.Forms.Panel();
            this.tbRecipeName = new System.Windows.Forms.TextBox();
            this.lblRecipeName = new System.Windows.Forms.Label();
            this.tabRecipe = new System.Windows.Forms.TabControl();
            this.lblMethodInstructions = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.tabNewRecipe.SuspendLayout();
            this.tabMethod.SuspendLayout();
            this.tabPortions.SuspendLayout();
            this.tabAddIngredients.SuspendLayout();
            this.tabRecipe.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(685, 24);
            this.menuStrip1.TabIndex = 114;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newRecipeToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newRecipeToolStripMenuItem
            // 
            this.newRecipeToolStripMenuItem.Name = "newRecipeToolStripMenuItem";
            this.newRecipeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.newRecipeToolStripMenuItem.Text = "New Recipe";
            this.newRecipeToolStripMenuItem.Click += new System.EventHandler(this.newRecipeToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openToolStripMenuItem.Text = "Open Recipe";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.Text = "Save Recipe";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.ralveLionetToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ralveLionetToolStripMenuItem
            // 
            this.ralveLionetToolStripMenuItem.Name = "ralveLionetToolStripMenuItem";
            this.ralveLionetToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.ralveLionetToolStripMenuItem.Text = "cookbook-tools.example";
            this.ralveLionetToolStripMenuItem.Click += new System.EventHandler(this.ralveLionetToolStripMenuItem_Click);
            // 
            // tabNewRecipe
            // 
            this.tabNewRecipe.BackColor = System.Drawing.SystemColors.Control;
            this.tabNewRecipe.Controls.Add(this.btnNewRecipeBack);
            this.tabNewRecipe.Controls.Add(this.btnPrint);
            this.tabNewRecipe.Controls.Add(this.btnCopy);
            this.tabNewRecipe.Controls.Add(this.rtbNewRecipe);
            this.tabNewRecipe.Location = new System.Drawing.Point(4, 22);
            this.tabNewRecipe.Name = "tabNewRecipe";
            this.tabNewRecipe.Padding = new System.Windows.Forms.Padding(3);
            this.tabNewRecipe.Size = new System.Drawing.Size(677, 327);
            this.tabNewRecipe.TabIndex = 4;
            this.tabNewRecipe.Text = "New Recipe";
            // 
            // btnNewRecipeBack
            // 
            this.btnNewRecipeBack.Location = new System.Drawing.Point(3, 295);
            this.btnNewRecipeBack.Name = "btnNewRecipeBack";
            this.btnNewRecipeBack.Size = new System.Drawing.Size(75, 23);
            this.btnNewRecipeBack.TabIndex = 126;
            this.btnNewRecipeBack.Text = "<< Back";
            this.btnNewRecipeBack.UseVisualStyleBackColor = true;
            this.btnNewRecipeBack.Click += new System.EventHandler(this.btnNewRecipeBack_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(340, 295);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 117;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(259, 295);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 116;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // rtbNewRecipe
            // 
            this.rtbNewRecipe.BackColor = System.Drawing.Color.White;
            this.rtbNewRecipe.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbNewRecipe.Location = new System.Drawing.Point(3, 3);
            this.rtbNewRecipe.Name = "rtbNewRecipe";
            this.rtbNewRecipe.ReadOnly = true;
            this.rtbNewRecipe.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rtbNewRecipe.Size = new System.Drawing.Size(671, 283);
            this.rtbNewRecipe.TabIndex = 114;
            this.rtbNewRecipe.TabStop = false;
            this.rtbNewRecipe.Text = "";
            // 
            // tabMethod
            // 
            this.tabMethod.BackColor = System.Drawing.SystemColors.Control;
            this.tabMethod.Controls.Add(this.lblMethodInstructions);
            this.tabMethod.Controls.Add(this.btnMethodBack);
            this.tabMethod.Controls.Add(this.btnMethodNext);
            this.tabMethod.Controls.Add(this.tbMethod);
            this.tabMethod.Location = new System.Drawing.Point(4, 22);
            this.tabMethod.Name = "tabMethod";
            this.tabMethod.Padding = new System.Windows.Forms.Padding(3);
            this.tabMethod.Size = new System.Drawing.Size(677, 327);
            this.tabMethod.TabIndex = 3;
            this.tabMethod.Text = "Method";
            // 
            // btnMethodBack
            // 
            this.btnMethodBack.Location = new System.Drawing.Point(3, 295);
            this.btnMethodBack.Name = "btnMethodBack";
            this.btnMethodBack.Size = new System.Drawing.Size(75, 23);
            this.btnMethodBack.TabIndex = 127;
            this.btnMethodBack.Text = "<< Back";
            this.btnMethodBack.UseVisualStyleBackColor = true;
            this.btnMethodBack.Click += new System.EventHandler(this.btnMethodBack_Click);
            // 
            // btnMethodNext
            // 
            this.btnMethodNext.Location = new System.Drawing.Point(595, 295);
            this.btnMethodNext.Name = "btnMethodNext";
            this.btnMethodNext.Size = new System.Drawing.Size(75, 23);
            this.btnMethodNext.TabIndex = 126;
            this.btnMethodNext.Text = "Next >>";
            this.btnMethodNext.UseVisualStyleBackColor = true;
            this.btnMethodNext.Click += new System.EventHandler(this.btnMethodNext_Click);
            // 
            // tbMethod
            // 
            this.tbMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMethod.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMethod.Location = new System.Drawing.Point(3, 3);
            this.tbMethod.Multiline = true;
            this.tbMethod.Name = "tbMethod";
            this.tbMethod.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMethod.Size = new System.Drawing.Size(671, 283);
            this.tbMethod.TabIndex = 1;
            // 
            // tabPortions
            // 
            this.tabPortions.BackColor = System.Drawing.SystemColors.Control;
            this.tabPortions.Controls.Add(this.btnPortionsBack);
            this.tabPortions.Controls.Add(this.btnPortionsNext);
            this.tabPortions.Controls.Add(this.tbNewPortions);
            this.tabPortions.Controls.Add(this.tbPortions);
            this.tabPortions.Controls.Add(this.lblNewRecipePortions);
            this.tabPortions.Controls.Add(this.lblPortions);
            this.tabPortions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPortions.Location = new System.Drawing.Point(4, 22);
            this.tabPortions.Name = "tabPortions";
            this.tabPortions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPortions.Size = new System.Drawing.Size(677, 327);
            this.tabPortions.TabIndex = 1;
            this.tabPortions.Text = "Portions";
            // 
            // btnPortionsBack
            // 
            this.btnPortionsBack.Location = new System.Drawing.Point(3, 295);
            this.btnPortionsBack.Name = "btnPortionsBack";
            this.btnPortionsBack.Size = new System.Drawing.Size(75, 23);
            this.btnPortionsBack.TabIndex = 127;
            this.btnPortionsBack.Text = "<< Back";
            this.btnPortionsBack.UseVisualStyleBackColor = true;
            this.btnPortionsBack.Click += new System.EventHandler(this.btnPortionsBack_Click);
            // 
            // btnPortionsNext
            // 
            this.btnPortionsNext.Location = new System.Drawing.Point(595, 295);
            this.btnPortionsNext.Name = "btnPortionsNext";
            this.btnPortionsNext.Size = new System.Drawing.Size(75, 23);
            this.btnPortionsNext.TabIndex = 125;
            this.btnPortionsNext.Text = "Next >>";
            this.btnPortionsNext.UseVisualStyleBackColor = true;
            this.btnPortionsNext.Click += new System.EventHandler(this.btnPortionsNext_Click);
            // 
            // tbNewPortions
            // 
            this.tbNewPortions.Location = new System.Drawing.Point(259, 191);
            this.tbNewPortions.MaxLength = 6;
            this.tbNewPortions.Name = "tbNewPortions";
            this.tbNewPortions.Size = new System.Drawing.Size(133, 20);
            this.tbNewPortions.TabIndex = 121;
            this.tbNewPortions.Text = "20";
            this.tbNewPortions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbPortions
            // 
            this.tbPortions.Location = new System.Drawing.Point(259, 83);
            this.tbPortions.MaxLength = 6;
            this.tbPortions.Name = "tbPortions";
            this.tbPortions.Size = new System.Drawing.Size(133, 20);
            this.tbPortions.TabIndex = 118;
            this.tbPortions.Text = "10";
            this.tbPortions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblNewRecipePortions
            // 
            this.lblNewRecipePortions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewRecipePortions.Location = new System.Drawing.Point(3, 168);
            this.lblNewRecipePortions.Name = "lblNewRecipePortions";
            this.lblNewRecipePortions.Size = new System.Drawing.Size(649, 20);
            this.lblNewRecipePortions.TabIndex = 120;
            this.lblNewRecipePortions.Text = "How many portions / servings would you like the new recipe to make?";
            this.lblNewRecipePortions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPortions
            // 
            this.lblPortions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortions.Location = new System.Drawing.Point(0, 60);
            this.lblPortions.Name = "lblPortions";
            this.lblPortions.Size = new System.Drawing.Size(652, 20);
            this.lblPortions.TabIndex = 119;
            this.lblPortions.Text = "How many portions / servings would the ingredients you entered make?";
            this.lblPortions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabAddIngredients
            // 
            this.tabAddIngredients.BackColor = System.Drawing.SystemColors.Control;
            this.tabAddIngredients.Controls.Add(this.btnIngredientsNext);
            this.tabAddIngredients.Controls.Add(this.lblNumber);
            this.tabAddIngredients.Controls.Add(this.lblIngredient);
            this.tabAddIngredients.Controls.Add(this.lblAmount);
            this.tabAddIngredients.Controls.Add(this.lblUnitOfMeasure);
            this.tabAddIngredients.Controls.Add(this.pnlIngredients);
            this.tabAddIngredients.Controls.Add(this.tbRecipeName);
            this.tabAddIngredients.Controls.Add(this.lblRecipeName);
            this.tabAddIngredients.Location = new System.Drawing.Point(4, 22);
            this.tabAddIngredients.Margin = new System.Windows.Forms.Padding(0);
            this.tabAddIngredients.Name = "tabAddIngredients";
            this.tabAddIngredients.Size = new System.Drawing.Size(677, 327);
            this.tabAddIngredients.TabIndex = 0;
            this.tabAddIngredients.Text = "Ingredients";
            // 
            // btnIngredientsNext
            // 
            this.btnIngredientsNext.Location = new System.Drawing.Point(595, 295);
            this.btnIngredientsNext.Name = "btnIngredientsNext";
            this.btnIngredientsNext.Size = new System.Drawing.Size(75, 23);
            this.btnIngredientsNext.TabIndex = 124;
            this.btnIngredientsNext.Text = "Next >>";
            this.btnIngredientsNext.UseVisualStyleBackColor = true;
            this.btnIngredientsNext.Click += new System.EventHandler(this.btnIngredientsNext_Click);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.Location = new System.Drawing.Point(22, 70);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(14, 13);
            this.lblNumber.TabIndex = 123;
            this.lblNumber.Text = "#";
            // 
            // lblIngredient
            // 
            this.lblIngredient.AutoSize = true;
            this.lblIngredient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIngredient.Location = new System.Drawing.Point(42, 70);
            this.lblIngredient.Name = "lblIngredient";
            this.lblIngredient.Size = new System.Drawing.Size(85, 13);
            this.lblIngredient.TabIndex = 120;
            this.lblIngredient.Text = "Ingredient Name";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmount.Location = new System.Drawing.Point(442, 70);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(91, 13);
            this.lblAmount.TabIndex = 122;
            this.lblAmount.Text = "Amount \\ Number";
            // 
            // lblUnitOfMeasure
            // 
            this.lblUnitOfMeasure.AutoSize = true;
            this.lblUnitOfMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitOfMeasure.Location = new System.Drawing.Point(212, 70);
            this.lblUnitOfMeasure.Name = "lblUnitOfMeasure";
            this.lblUnitOfMeasure.Size = new System.Drawing.Size(82, 13);
            this.lblUnitOfMeasure.TabIndex = 121;
            this.lblUnitOfMeasure.Text = "Unit of Measure";
            // 
            // pnlIngredients
            // 
            this.pnlIngredients.AutoScroll = true;
            this.pnlIngredients.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIngredients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIngredients.Location = new System.Drawing.Point(10, 89);
            this.pnlIngredients.Name = "pnlIngredients";
            this.pnlIngredients.Size = new System.Drawing.Size(648, 190);
            this.pnlIngredients.TabIndex = 119;
            // 
            // tbRecipeName
            // 
            this.tbRecipeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRecipeName.Location = new System.Drawing.Point(88, 20);
            this.tbRecipeName.MaxLength = 30;
            this.tbRecipeName.Name = "tbRecipeName";
            this.tbRecipeName.Size = new System.Drawing.Size(224, 20);
            this.tbRecipeName.TabIndex = 118;
            // 
            // lblRecipeName
            // 
            this.lblRecipeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecipeName.Location = new System.Drawing.Point(8, 20);
            this.lblRecipeName.Name = "lblRecipeName";
            this.lblRecipeName.Size = new System.Drawing.Size(87, 17);
            this.lblRecipeName.TabIndex = 117;
            this.lblRecipeName.Text = "Recipe Name:";
            // 
            // tabRecipe
            // 
            this.tabRecipe.Controls.Add(this.tabAddIngredients);
            this.tabRecipe.Controls.Add(this.tabPortions);
            this.tabRecipe.Controls.Add(this.tabMethod);
            this.tabRecipe.Controls.Add(this.tabNewRecipe);
            this.tabRecipe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRecipe.Location = new System.Drawing.Point(0, 24);
            this.tabRecipe.Margin = new System.Windows.Forms.Padding(0);
            this.tabRecipe.Name = "tabRecipe";
            this.tabRecipe.Padding = new System.Drawing.Point(0, 0);
            this.tabRecipe.SelectedIndex = 0;
            this.tabRecipe.Size = new System.Drawing.Size(685, 353);
            this.tabRecipe.TabIndex = 116;
            this.tabRecipe.TabStop = false;
            this.tabRecipe.SelectedIndexChanged += new System.EventHandler(this.tabRecipe_SelectedIndexChanged);
            this.tabRecipe.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabRecipe_Selecting);
            // 
            // lblMethodInstructions
            // 
            this.lblMethodInstructions.AutoSize = true;
            this.lblMethodInstructions.Location = new System.Drawing.Point(116, 289);
            this.lblMethodInstructions.Name = "lblMethodInstructions";
            this.lblMethodInstructions.Size = new System.Drawing.Size(419, 13);
            this.lblMethodInstructions.TabIndex = 128;
            this.lblMethodInstructions.Text = "Optionally: Enter your Method/Instructions for how to make the recipe in the box above.";
            // 
            // frmRecipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(685, 377);
            this.Controls.Add(this.tabRecipe);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmRecipe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recipe Convertor";
            this.TransparencyKey = System.Drawing.Color.Salmon;
            this.Load += new System.EventHandler(this.frmRecipe_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabNewRecipe.ResumeLayout(false);
            this.tabMethod.ResumeLayout(false);
            this.tabMethod.PerformLayout();
            this.tabPortions.ResumeLayout(false);
            this.tabPortions.PerformLayout();
            this.tabAddIngredients.ResumeLayout(false);
            this.tabAddIngredients.PerformLayout();
            this.tabRecipe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds the scaled ingredient list as fixed-width text, one line per row that has a unit
        /// chosen and an amount typed in.
        /// </summary>
        public string DoList()
        {
            string strName;
            string strAmount1;
            string strAmount2;
            ComboBox cb;
            // Scale factor from the two portion boxes. For example, 20 new portions over 10
            // original gives 2, so 250 g becomes 500 g. Both boxes are parsed with no guard here,
            // so they must hold numbers when this runs.
            double dblScaleFactor = double.Parse(tbNewPortions.Text) / double.Parse(tbPortions.Text);

            string strList = "";

            // The loop runs to IngredientCount, the trailing blank entry row except at the 50-row
            // cap. Rows with no unit chosen or no amount are left out. The ounce box is parsed for
            // every included row; selecting a unit is what sets it to "0".
            for (int intCount = 1; intCount <= IngredientCount; intCount++)
            {
                strName = "tbIngredient" + intCount;
                strAmount1 = "tbAmount" + intCount;
                strAmount2 = "tbAmountB" + intCount;
                // Rows are found by name, so this relies on every row from 1 to IngredientCount
                // existing under exactly these names.
                cb = (ComboBox)pnlIngredients.Controls["cbUnit" + intCount];
                if (cb.SelectedIndex != -1 && pnlIngredients.Controls[strAmount1].Text != "")
                {
                    string strIngredient = pnlIngredients.Controls[strName].Text;
                    // Both amounts are scaled by the same factor. A pounds-and-ounces row of 1 lb
                    // 8 oz doubled is passed on as 2 and 16, and myMass is left to deal with the
                    // ounces.
                    double dblAmount = double.Parse(pnlIngredients.Controls[strAmount1].Text) * dblScaleFactor;
                    double dblAmountB = double.Parse(pnlIngredients.Controls[strAmount2].Text) * dblScaleFactor;
                    // All three columns are worked from the same scaled amounts and the same unit
                    // index.
                    string strOriginal = GetOriginal(dblAmount, dblAmountB, cb.SelectedIndex);
                    string strMetric = GetMetric(dblAmount, dblAmountB, cb.SelectedIndex);
                    string strImperial = GetImperial(dblAmount, dblAmountB, cb.SelectedIndex);
                    // Column widths 2, 26, 16, 12 and 15, each followed by a single space, match
                    // strIngredientListHeader. The row number and the three amounts are
                    // right-aligned and the name is left-aligned, so a short name is padded out to
                    // 26 characters.
                    strList += string.Format("{0,2}  {1,-26} ", intCount, strIngredient);
                    strList += string.Format("{0,16} ", strOriginal);
                    strList += string.Format("{0,12} ", strMetric);
                    strList += string.Format("{0,15}\r\n", strImperial);
                }
            }
            return strList;
        }
        /// <summary>
        /// Gives the scaled amount in the row's own unit: the number from formatNumber followed by
        /// the short description padded to 5 characters, so 2.5 cups gives "2.50cup  ".
        /// Pounds-and-ounces is formatted by myMass instead, and a short description with no case
        /// gives "Error".
        /// </summary>
        public string GetOriginal(double Amount, double AmountB, int ConversionIndex)
        {
            switch (myConversion[ConversionIndex].ShortDescription)
            {
                case strCM:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strCM));
                case strCup:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strCup));
                case strDl:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strDl));
                case strOff:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strOff));
                case strFlOz:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strFlOz));
                case strGram:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strGram));
                case strGal:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strGal));
                case strGill:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strGill));
                case strIn:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strIn));
                case strKg:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strKg));
                case strLitre:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strLitre));
                case strMg:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strMg));
                case strMl:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strMl));
                case strMM:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strMM));
                case strOz:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strOz));
                case strPt:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strPt));
                case strLb:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strLb));
                case strLbOz:
                    myMass.SetValueInPoundsAndOunces(Amount, AmountB);
                    return myMass.GetValueInPoundsAndOunces();
                case strQt:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strQt));
                case strTbsp:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strTbsp));
                case strTsp:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strTsp));
                default:
                    return "Error";
            }
        }
        /// <summary>
        /// Converts the scaled amount by writing it to the matching converter property and reading
        /// back millimetres for lengths, millilitres for volumes or grams for masses, with the unit
        /// padded to 4 characters. Units that are already metric still pass through the converter;
        /// for example, 1.5 kg is set as kilograms and read back as grams. The "each or whole" unit
        /// is passed through unconverted.
        /// </summary>
        public string GetMetric(double Amount, double AmountB, int ConversionIndex)
        {
            switch (myConversion[ConversionIndex].ShortDescription)
            {
                case strCM:
                    myLength.ValueInCentiMetres = Amount;
                    return (formatNumber(myLength.ValueInMilliMetres) + string.Format("{0,-4}", strMM));
                case strCup:
                    myVolume.ValueInCups = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strDl:
                    myVolume.ValueInDeciLitres = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strOff:
                    return (formatNumber(Amount) + string.Format("{0,-4}", strOff));
                case strFlOz:
                    myVolume.ValueInFluidOunces = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strGram:
                    myMass.ValueInGrams = Amount;
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strGal:
                    myVolume.ValueInGallons = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strGill:
                    myVolume.ValueInGills = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strIn:
                    myLength.ValueInInches = Amount;
                    return (formatNumber(myLength.ValueInMilliMetres) + string.Format("{0,-4}", strMM));
                case strKg:
                    myMass.ValueInKiloGrams = Amount;
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strLitre:
                    myVolume.ValueInLitres = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strMg:
                    myMass.ValueInMilliGrams = Amount;
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strMl:
                    myVolume.ValueInMilliLitres = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strMM:
                    myLength.ValueInMilliMetres = Amount;
                    return (formatNumber(myLength.ValueInMilliMetres) + string.Format("{0,-4}", strMM));
                case strOz:
                    myMass.ValueInOunces = Amount;
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strPt:
                    myVolume.ValueInPints = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strLb:
                    myMass.ValueInPounds = Amount;
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strLbOz:
                    myMass.SetValueInPoundsAndOunces(Amount, AmountB);
                    return (formatNumber(myMass.ValueInGrams) + string.Format("{0,-4}", strGram));
                case strQt:
                    myVolume.ValueInQuarts = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strTbsp:
                    myVolume.ValueInTablespoons = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                case strTsp:
                    myVolume.ValueInTeaspoons = Amount;
                    return (formatNumber(myVolume.ValueInMilliLitres) + string.Format("{0,-4}", strMl));
                default:
                    return "Error";
            }
        }
        /// <summary>
        /// Follows the same pattern as GetMetric with imperial targets: lengths are read back in
        /// inches and volumes in fluid ounces. Every mass unit is set on myMass and returned as its
        /// pounds-and-ounces text, so the Imperial column for 500 g comes from
        /// GetValueInPoundsAndOunces rather than from formatNumber.
        /// </summary>
        public string GetImperial(double Amount, double AmountB, int ConversionIndex)
        {
            switch (myConversion[ConversionIndex].ShortDescription)
            {
                case strCM:
                    myLength.ValueInCentiMetres = Amount;
                    return (formatNumber(myLength.ValueInInches) + string.Format("{0,-5}", strIn));
                case strCup:
                    myVolume.ValueInCups = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strDl:
                    myVolume.ValueInDeciLitres = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strOff:
                    return (formatNumber(Amount) + string.Format("{0,-5}", strOff));
                case strFlOz:
                    myVolume.ValueInFluidOunces = Amount;

                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strGram:
                    myMass.ValueInGrams = Amount;
                    return (myMass.GetValueInPoundsAndOunces());
                case strGal:
                    myVolume.ValueInGallons = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strGill:
                    myVolume.ValueInGills = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strIn:
                    myLength.ValueInInches = Amount;
                    return (formatNumber(myLength.ValueInInches) + string.Format("{0,-5}", strIn));
                case strKg:
                    myMass.ValueInKiloGrams = Amount;
                    return (myMass.GetValueInPoundsAndOunces());
                case strLitre:
                    myVolume.ValueInLitres = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strMg:
                    myMass.ValueInMilliGrams = Amount;
                    return (myMass.GetValueInPoundsAndOunces());
                case strMl:
                    myVolume.ValueInMilliLitres = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strMM:
                    myLength.ValueInMilliMetres = Amount;
                    return (formatNumber(myLength.ValueInInches) + string.Format("{0,-5}", strIn));
                case strOz:
                    myMass.ValueInOunces = Amount;
                    return (myMass.GetValueInPoundsAndOunces());
                case strPt:
                    myVolume.ValueInPints = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strLb:
                    myMass.ValueInPounds = Amount;
                    return (myMass.GetValueInPoundsAndOunces());
                case strLbOz:
                    myMass.SetValueInPoundsAndOunces(Amount, AmountB);
                    return (myMass.GetValueInPoundsAndOunces());
                case strQt:
                    myVolume.ValueInQuarts = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strTbsp:
                    myVolume.ValueInTablespoons = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                case strTsp:
                    myVolume.ValueInTeaspoons = Amount;
                    return (formatNumber(myVolume.ValueInFluidOunces) + string.Format("{0,-5}", strFlOz));
                default:
                    return "Error";
            }
        }
        /// <summary>
        /// Picks the number of decimals by size. A fractional value under 10 gets two places (2.5
        /// gives "2.50"), one under 100 gets one place (12.34 gives "12.3"), and anything else,
        /// whole numbers included, gets none (150.7 gives "151", 5 gives "5").
        /// </summary>
        public string formatNumber(double value)
        {
            if (value < 10 && (value % 1.0) > 0)
            {
                return value.ToString("#0.00");
            }
            else if (value < 100 && (value % 1.0) > 0)
            {
                return value.ToString("#0.0");
            }
            else
            {
                // Rounding is done by ToString after the branch is chosen, so 99.96 takes the
                // one-place branch and prints as "100.0".
                return value.ToString("#0");
            }

        }

        // comboBoxProcessChange causes a change in the text box to reflect the correct unit of measure of the selection
        void comboBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a selection not yet applied is processed, so leaving the box keeps the row's
            // ounces and does not move the focus.
            ComboBox cb = (ComboBox)sender;
            if (!object.Equals(cb.Tag, cb.SelectedIndex))
            {
                comboBoxProcessChange(sender);
            }
        }
        /// <summary>
        /// Return applies the current selection at once. Any other key clears blnChangeAllowed, so
        /// the SelectedIndexChanged raised by arrow keys while that key is held does nothing.
        /// </summary>
        void comboBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                blnChangeAllowed = true;
                comboBoxProcessChange(sender);
            }
            else
            {
                blnChangeAllowed = false;
            }

        }
        /// <summary>
        /// Allows changes again once the key is released. A selection moved by keyboard is then
        /// applied by Return, or by comboBoxValidating when the box is left.
        /// </summary>
        void comboBoxKeyUp(object sender, KeyEventArgs e)
        {
            blnChangeAllowed = true;
        }

        /// <summary>
        /// Mouse picks arrive here and are applied unless a key is still held down.
        /// </summary>
        void comboBoxChanged(object sender, System.EventArgs e)
        {
            comboBoxProcessChange(sender);
        }
        /// <summary>
        /// Applies a unit choice to its row: it records the choice in Tag, shows the short
        /// description in the row's unit label, enables and focuses the amount box, and sets up the
        /// ounce box. The other controls of the row are found by rewriting the combo's name; for
        /// example, cbUnit3 gives lblUnit3, tbAmount3 and tbAmountB3.
        /// </summary>
        void comboBoxProcessChange(object sender)
        {
            if (blnChangeAllowed)
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.SelectedIndex > -1)
                {
                    // The applied selection, which comboBoxValidating compares with.
                    cb.Tag = cb.SelectedIndex;
                    // Get our name label reference from our combo box name
                    string strLabel = cb.Name.Replace("cb", "lbl");
                    pnlIngredients.Controls[strLabel].Text = myConversion[cb.SelectedIndex].ShortDescription;
                    // Get our amount text box reference from our combo box name
                    strLabel = cb.Name.Replace("cbUnit", "tbAmount");
                    pnlIngredients.Controls[strLabel].Enabled = true;
                    pnlIngredients.Controls[strLabel].Focus();
                    int x = int.Parse(cb.Name.Replace("cbUnit", ""));
                    if (myConversion[cb.SelectedIndex].ShortDescription == strLbOz)
                    {
                        // Pounds-and-ounces narrows the amount box to width 40, ending at x 480.
                        // The "lb" label at 485 and the ounce box at 500 then show beside it.
                        pnlIngredients.Controls["tbAmount" + x].Size = new Size(40, 20);
                        pnlIngredients.Controls["tbAmountB" + x].Enabled = true;
                        // Writing "0" into an empty ounce box raises tbAmountChanged. On the last
                        // row that adds a new blank row, so choosing a unit on the trailing row
                        // already extends the list.
                        pnlIngredients.Controls["tbAmountB" + x].Text = "0"; // make sure it's zero
                        pnlIngredients.Controls["lblUnit" + x].Text = strOz;
                    }
                    else
                    {
                        // At the full width of 80 the box runs from 440 to 520, across the
                        // positions of the lb label and the ounce box.
                        pnlIngredients.Controls["tbAmount" + x].Size = new Size(80, 20);
                        pnlIngredients.Controls["tbAmountB" + x].Enabled = false; // disable it
                        // The box is kept at "0" even while disabled, because DoList parses it and
                        // SaveRecipe writes it for every included row.
                        pnlIngredients.Controls["tbAmountB" + x].Text = "0"; // make sure it's zero
                    }
                }
            }
        }

        void tbIngredientChanged(object sender, System.EventArgs e)
        { // set the corresponding combobox to enabled.
            TextBox tb = (TextBox)sender;
            string strLabel = tb.Name.Replace("tbIngredient", "cbUnit");
            pnlIngredients.Controls[strLabel].Enabled = true;
        }
        /// <summary>
        /// Raised by both amount boxes of a row. A change in either box of the last row appends a
        /// new blank row, a change in row 1 enables Next, and any change enables that row's Delete
        /// button.
        /// </summary>
        void tbAmountChanged(object sender, System.EventArgs e)
        { // We add a row to the ingredient list after the last ingredient is entered.
            TextBox tb = (TextBox)sender;
            int x;
            // The B check must come first: removing "tbAmount" from "tbAmountB3" leaves "B3",
            // which int.Parse rejects.
            if (tb.Name.StartsWith("tbAmountB"))
            {
                x = int.Parse(tb.Name.Replace("tbAmountB", ""));
            }
            else
            {
                x = int.Parse(tb.Name.Replace("tbAmount", ""));
            }
            if (x == 1)
            {
                btnIngredientsNext.Enabled = true;
            }
            // Only the trailing row triggers AddLine, so typing in earlier rows adds nothing; once
            // 50 rows exist, AddLine just leaves the count at 50.
            if (x == IngredientCount)
            {
                AddLine();
            }
            // Enable our delete button for our current row
            pnlIngredients.Controls["btnDelete" + x].Enabled = true;
        }
        /// <summary>
        /// Accepts whole ounces from 0 to 15 only: 15 passes, while 16 and 7.5 are refused. Text
        /// that is not a number, an empty box included, also cancels the focus change and clears
        /// the box.
        /// </summary>
        void tbAmountBValidating(object sender, System.ComponentModel.CancelEventArgs e)
        { // Validate what is going into our text boxes
            TextBox tb = (TextBox)sender;
            try
            {
                double f = double.Parse(tb.Text);
                if ((f < 0 || f >= 16) || (f % 1 > 0))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter a number between 0 and 16");
                    tb.Text = "";
                }
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show("Please enter a number between 0 and 16");
                tb.Text = "";
            }
        }

        /// <summary>
        /// Accepts any number from 0 to 999999, decimals included; MaxLength 6 already keeps typed
        /// text to six characters. double.Parse uses the current culture, so the decimal separator
        /// follows the system settings. Empty or non-numeric text is cleared and the focus change
        /// is cancelled.
        /// </summary>
        void tbAmountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        { // Validate what is going into our text boxes
            TextBox tb = (TextBox)sender;
            try
            {
                double f = double.Parse(tb.Text);
                if ((f < 0 || f > 999999))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter a number between 0 and 999999");
                    tb.Text = "";
                }
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show("Please enter a number between 0 and 999999");
                tb.Text = "";
            }
        }

        /// <summary>
        /// Hooked on both portion boxes in frmRecipe_Load. It accepts whole numbers from 1 to 999
        /// and, unlike the amount checks, leaves refused text in place so the user can correct it.
        /// </summary>
        void tbPortionsValidating(object sender, System.ComponentModel.CancelEventArgs e)
        { // Validate what is going into our text boxes
            TextBox tb = (TextBox)sender;
            try
            {
                int f = int.Parse(tb.Text);
                if ((f <= 0 || f > 999))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter a whole number between 0 and 999");
                }
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show("Please enter a whole number between 0 and 999");
            }
        }

        /// <summary>
        /// Clears the placeholder "New Ingredient" text on first entry and enables the row's unit
        /// box, which AddLine creates disabled.
        /// </summary>
        void tbIngredientEnter(object sender, System.EventArgs e)
        { // When someone enters a textbox with the default value, clear it and enable the appropriate combobox
            TextBox tb = (TextBox)sender;
            int x = int.Parse(tb.Name.Replace("tbIngredient", ""));
            if (tb.Text.StartsWith("New Ingredient"))
            {
                tb.Text = "";
                pnlIngredients.Controls["cbUnit" + x].Enabled = true;
            }
        }

        private void tbRecipeName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbPortions.Focus();
            }
        }


        /// <summary>
        /// Appends one blank ingredient row of eight controls, each named with the new
        /// IngredientCount as its suffix. It does this for up to 50 rows; after that it only pins
        /// the count at 50.
        /// </summary>
        private void AddLine()
        { // Goes through and adds a new ingredient row.
            if (IngredientCount < 50)
            {
                // Declare our Ingredient Counter, Ingredient, Unit, AmountInMetric, AmountInMetricB and Delete for each row.
                System.Windows.Forms.Label lblIngredientCounter = new System.Windows.Forms.Label();
                System.Windows.Forms.TextBox tbIngredient = new System.Windows.Forms.TextBox();
                System.Windows.Forms.Button btnDelete = new System.Windows.Forms.Button();
                System.Windows.Forms.ComboBox cbUnit = new System.Windows.Forms.ComboBox();
                System.Windows.Forms.TextBox tbAmount = new System.Windows.Forms.TextBox();
                System.Windows.Forms.TextBox tbAmountB = new System.Windows.Forms.TextBox();
                System.Windows.Forms.Label lblUnitA = new System.Windows.Forms.Label();
                System.Windows.Forms.Label lblUnit = new System.Windows.Forms.Label();
                IngredientCount++;
                int intTabIndex = intColumnsInTable * (IngredientCount - 1);
                // Row top in panel client coordinates. AutoScrollPosition.Y is zero or negative
                // once the panel is scrolled, so row 3 lands at 60 unscrolled, or at −40 when the
                // panel is scrolled down 100, which is still 60 within the scrolled content.
                int y = intPanelRowSpacing * (IngredientCount - 1) + 8 + pnlIngredients.AutoScrollPosition.Y;
                // Declare our Ingredient Counter for this row.
                lblIngredientCounter.AutoSize = true;
                // Labels sit 3 pixels lower than the boxes so their text lines up with the text in
                // the boxes.
                lblIngredientCounter.Location = new System.Drawing.Point(intLblIngredientNumber, 3 + y);
                lblIngredientCounter.Name = "lblIngredientNumber" + IngredientCount;
                lblIngredientCounter.Text = "" + IngredientCount;
                lblIngredientCounter.Size = new System.Drawing.Size(0, 13);
                pnlIngredients.Controls.Add(lblIngredientCounter);
                // Declare our Ingredient for this row.
                tbIngredient.Name = "tbIngredient" + IngredientCount;
                tbIngredient.Location = new System.Drawing.Point(intTbIngredient, 0 + y);
                tbIngredient.Size = new System.Drawing.Size(160, 20);
                tbIngredient.Enabled = true;
                // MaxLength 26 equals the name column width in DoList, so a name never pushes the
                // other columns right.
                tbIngredient.MaxLength = 26;
                // Placeholder text that tbIngredientEnter looks for.
                tbIngredient.Text = "New Ingredient";
                tbIngredient.TabIndex = intTabIndex;
                tbIngredient.Enter +=
                    new System.EventHandler(tbIngredientEnter);
                pnlIngredients.Controls.Add(tbIngredient);
                // Declare our Unit for this row.
                cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                // Disabled until the name box is entered, so a unit cannot be picked before a name
                // is started.
                cbUnit.Enabled = false;
                cbUnit.FormattingEnabled = false;
                cbUnit.Location = new System.Drawing.Point(intCbUnit, 0 + y);
                cbUnit.Name = "cbUnit" + IngredientCount;
                cbUnit.Size = new System.Drawing.Size(220, 20);
                cbUnit.TabIndex = intTabIndex++;
                cbUnit.SelectedIndexChanged += new System.EventHandler(comboBoxChanged);
                cbUnit.KeyDown += new KeyEventHandler(comboBoxKeyDown);
                cbUnit.KeyUp += new KeyEventHandler(comboBoxKeyUp);
                cbUnit.Validating += new System.ComponentModel.CancelEventHandler(comboBoxValidating);
                // The list shows the long descriptions; the short ones are looked up by index in
                // myConversion when they are needed.
                for (int intCounter = 0; intCounter < myConversion.Length; intCounter++)
                {
                    cbUnit.Items.Add(myConversion[intCounter].Description);
                }
                pnlIngredients.Controls.Add(cbUnit);
                // Declare our Quantity for this row.
                tbAmount.Enabled = false;
                tbAmount.Location = new System.Drawing.Point(intTbAmount, 0 + y);
                tbAmount.Name = "tbAmount" + IngredientCount;
                tbAmount.Size = new System.Drawing.Size(80, 20);
                tbAmount.TabIndex = intTabIndex++;
                tbAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                tbAmount.TextChanged += new System.EventHandler(tbAmountChanged);
                tbAmount.Validating += new System.ComponentModel.CancelEventHandler(tbAmountValidating);
                tbAmount.MaxLength = 6;
                pnlIngredients.Controls.Add(tbAmount);
                // Declare our Unit label for this row (lb)
                lblUnitA.AutoSize = true;
                lblUnitA.Location = new System.Drawing.Point(intLblUnitA, 3 + y);
                lblUnitA.Name = "lblUnitA" + IngredientCount;
                // Always "lb"; it only reads as part of the row beside the narrowed amount box of
                // a pounds-and-ounces row.
                lblUnitA.Text = strLb;
                lblUnitA.Size = new System.Drawing.Size(0, 13);
                pnlIngredients.Controls.Add(lblUnitA);
                // Declare our second Quantity (ounces) for this row.
                tbAmountB.Enabled = false;
                tbAmountB.Location = new System.Drawing.Point(intTbAmountB, 0 + y);
                tbAmountB.Name = "tbAmountB" + IngredientCount;
                tbAmountB.Size = new System.Drawing.Size(20, 20);
                tbAmountB.TabIndex = intTabIndex++;
                tbAmountB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                tbAmountB.TextChanged += new System.EventHandler(tbAmountChanged);
                tbAmountB.Validating += new System.ComponentModel.CancelEventHandler(tbAmountBValidating);
                tbAmountB.MaxLength = 2; // 1 digits is enough really but we are alowing 2!
                pnlIngredients.Controls.Add(tbAmountB);
                // Declare our Unit label for this row (oz)
                lblUnit.AutoSize = true;
                lblUnit.Location = new System.Drawing.Point(intLblUnit, 3 + y);
                lblUnit.Name = "lblUnit" + IngredientCount;
                lblUnit.Text = ""; // Default is nothing!
                lblUnit.Size = new System.Drawing.Size(0, 13);
                pnlIngredients.Controls.Add(lblUnit);
                // Declare our Delete for this row.
                btnDelete.Name = "btnDelete" + IngredientCount;
                btnDelete.Location = new System.Drawing.Point(intBtnDelete, 0 + y);
                btnDelete.Size = new System.Drawing.Size(50, 20);
                btnDelete.Text = "Delete";
                // Enabled by tbAmountChanged once the row has an amount.
                btnDelete.Enabled = false;
                btnDelete.UseVisualStyleBackColor = true;
                btnDelete.Click +=
                    new System.EventHandler(DeleteLine);
                btnDelete.TabIndex = intTabIndex++;
                pnlIngredients.Controls.Add(btnDelete);
                // Scrolls the panel to the bottom so the new row is in view.
                pnlIngredients.VerticalScroll.Value = pnlIngredients.VerticalScroll.Maximum;

            }
            else { IngredientCount = 50; }
        }
        /// <summary>
        /// Removes the eight controls of every row by name and starts over with a single blank row
        /// 1. New Recipe uses it, and so does LoadRecipe before it refills the rows.
        /// </summary>
        private void DeleteAllLines()
        {
            for (int i = 1; i <= IngredientCount; i++)
            {
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblIngredientNumber" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbIngredient" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["cbUnit" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbAmount" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblUnitA" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbAmountB" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblUnit" + i]);
                pnlIngredients.Controls.Remove(pnlIngredients.Controls["btnDelete" + i]);
            }
            IngredientCount = 0;
            // AddLine raises the count back to 1, and LoadRecipe relies on that as the first row
            // to fill.
            AddLine();


        }
        /// <summary>
        /// Removes the clicked row, then moves each later row up one slot and renames its controls
        /// one number lower, so names stay 1 to IngredientCount with no gap. For example, deleting
        /// row 2 of 4 moves row 3 to y 34 as the new row 2 and row 4 to y 60 as row 3, and the
        /// count becomes 3.
        /// </summary>
        private void DeleteLine(object sender, System.EventArgs e)
        { // Goes through and re-arranges the rows so after deleting a row, the data has been shifted accordingly
            Button btn = (Button)sender;
            // The row number comes from the button's current name. Renaming the buttons below is
            // what keeps later Delete clicks pointing at the right row.
            int x = int.Parse(btn.Name.Replace("btnDelete", ""));

            pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblIngredientNumber" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbIngredient" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["cbUnit" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbAmount" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblUnitA" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["tbAmountB" + x]);
            pnlIngredients.Controls.Remove(pnlIngredients.Controls["lblUnit" + x]);

            pnlIngredients.Controls.Remove(pnlIngredients.Controls[btn.Name]);


            // Ascending order matters. When row i is renamed to i − 1, that name has already been
            // freed, either by the removal above or by the previous step, so name lookups never
            // meet two controls with one name.
            for (int i = x + 1; i <= IngredientCount; i++)
            {
                // Uses the position formula for row i − 1, 26 × (i − 2) + 8, adjusted for
                // scrolling the same way as in AddLine.
                int y = intPanelRowSpacing * (i - 2) + 8 + pnlIngredients.AutoScrollPosition.Y;
                pnlIngredients.Controls["lblIngredientNumber" + i].Location = new System.Drawing.Point(intLblIngredientNumber, 3 + y);
                pnlIngredients.Controls["lblIngredientNumber" + i].Text = "" + (i - 1);
                pnlIngredients.Controls["lblIngredientNumber" + i].Name = "lblIngredientNumber" + (i - 1);

                pnlIngredients.Controls["tbIngredient" + i].Location = new System.Drawing.Point(intTbIngredient, 0 + y);
                pnlIngredients.Controls["tbIngredient" + i].Name = "tbIngredient" + (i - 1);

                pnlIngredients.Controls["cbUnit" + i].Location = new System.Drawing.Point(intCbUnit, 0 + y);
                pnlIngredients.Controls["cbUnit" + i].Name = "cbUnit" + (i - 1);

                pnlIngredients.Controls["tbAmount" + i].Location = new System.Drawing.Point(intTbAmount, 0 + y);
                pnlIngredients.Controls["tbAmount" + i].Name = "tbAmount" + (i - 1);

                pnlIngredients.Controls["lblUnitA" + i].Location = new System.Drawing.Point(intLblUnitA, 3 + y);
                pnlIngredients.Controls["lblUnitA" + i].Name = "lblUnitA" + (i - 1);

                pnlIngredients.Controls["tbAmountB" + i].Location = new System.Drawing.Point(intTbAmountB, 0 + y);
                pnlIngredients.Controls["tbAmountB" + i].Name = "tbAmountB" + (i - 1);

                pnlIngredients.Controls["lblUnit" + i].Location = new System.Drawing.Point(intLblUnit, 3 + y);
                pnlIngredients.Controls["lblUnit" + i].Name = "lblUnit" + (i - 1);

                pnlIngredients.Controls["btnDelete" + i].Location = new System.Drawing.Point(intBtnDelete, 0 + y);
                pnlIngredients.Controls["btnDelete" + i].Name = "btnDelete" + (i - 1);
            }
            IngredientCount--;

        }

        /// <summary>
        /// Prepare the text to print at the start of each print job
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Restores the full ingredient and method text and page 1 at the start of every job,
            // because each page cuts off the text it draws. The preview and the real print each
            // run their own job.
            InitialiseDrawNewRecipe2();
        }

        /// <summary>
        /// Draw ourselves for the printed recipe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Drawing area in the units of PageBounds. With the 0.72 scale below, a width of 827
            // hundredths of an inch comes out as about 595 points.
            RectangleF recPrintArea = new RectangleF(0, 0, e.PageBounds.Width, e.PageBounds.Height);
            if (blnPrintToPrinter)
            {
                // Under Mono the printer's page is drawn in points, not in the hundredths of an
                // inch of PageBounds, and each page gets the same Graphics, so reset and scale it.
                e.Graphics.ResetTransform();
                e.Graphics.ScaleTransform(0.72F, 0.72F);
            }
            // The document keeps asking for pages while DrawNewRecipe2 reports text left.
            e.HasMorePages = DrawNewRecipe2(e.Graphics, recPrintArea);
        }
        /// <summary>
        /// Takes the scaled list and the method text as they stand now and resets the page counter.
        /// </summary>
        private void InitialiseDrawNewRecipe2()
        {
            strIngredientListToPrint = DoList();
            strMethodToPrint = tbMethod.Text;
            intPrintPageNumber = 1;
        }
        /// <summary>
        /// Draws one page and returns whether text remains. It draws the header image, the title,
        /// the portion count on page 1 only, and the footer image; then as much of the ingredient
        /// list as fits above the footer; then the method once the list is used up. MeasureString
        /// works out how much fits in the space left, and that much is cut off the stored strings,
        /// so the next call carries on where this one stopped.
        /// </summary>
        private bool DrawNewRecipe2(Graphics g, RectangleF recPrintArea)
        {
            bool blnMorePages = false;
            //Output to the way the page should print
            int x;                    // Our x Coord for what we will draw
            int y;                    // Our y Coord for what we will draw

            int intScaleWidth = 626;
            // Centres the 626-wide header and text block; a page 850 wide gives x = 112.
            x = System.Convert.ToInt32((recPrintArea.Width - intScaleWidth) / 2.0F);
            y = 50;
            // The header image is drawn at y 50, 77 high, and the title is placed 110 below that
            // point.
            g.DrawImage(Resource1.imgHeader, x, y, intScaleWidth, 77);
            y = y + 110;
            var fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;

            // The title is centred on the page around y, both across and up and down, unlike the
            // other lines, which hang down from their y.
            g.DrawString(tbRecipeName.Text, fntTitle, Brushes.Black, recPrintArea.Width / 2, y, fmt);

            // Output the description string
            if (intPrintPageNumber == 1)
            {
                y = y + fnt10Plain.Height * 2;
                g.DrawString("Portions\\Servings: " + tbNewPortions.Text, fnt10Plain, Brushes.Black, x, y);
            }
            // Footer
            int iLimit = (int)(recPrintArea.Height - 100);
            // The footer's top, at the page height minus 100, is also the floor for text: each
            // text box ends one line above it.
            g.DrawImage(Resource1.imgFooter, x, iLimit, intScaleWidth, 35);

            int intCharactersFitted = 0;
            int intLinesFilled = 0;
            bool blnIngredientDrawn = false;

            y = y + fnt10Plain.Height * 2;

            if (this.strIngredientListToPrint.Length > 0)
            {
                string strTitle;
                if (intPrintPageNumber == 1)
                {
                    strTitle = "Ingredients";
                }
                else
                {
                    strTitle = "Ingredients (Continued)";
                }
                g.DrawString(strTitle, fnt10BoldUnderlined, Brushes.Black, x, y);
                y = y + fnt10Plain.Height * 2;
                g.DrawString(strIngredientListHeader, fnt10Bold, Brushes.Black, x, y);
                y = y + fnt10Plain.Height;

                // Space left for the list, from y down to one line above the footer.
                Size sz = new Size(intScaleWidth, iLimit - y - fnt10Plain.Height);
                RectangleF rectF1 = new RectangleF(x, y, sz.Width, sz.Height);

                // MeasureString is given the same StringFormat as DrawString, so the drawn part
                // and the remainder split at the same character.
                g.MeasureString(this.strIngredientListToPrint, fnt10Plain, sz, StringFormat.GenericTypographic, out intCharactersFitted, out intLinesFilled);
                g.DrawString(this.strIngredientListToPrint.Substring(0, intCharactersFitted), fnt10Plain, Brushes.Black, rectF1, StringFormat.GenericTypographic);

                // Keeps only what did not fit, for the next page.
                this.strIngredientListToPrint = this.strIngredientListToPrint.Substring(intCharactersFitted);
                blnIngredientDrawn = true;
            }
            // The method begins only once the ingredient list has been fully drawn, so it never
            // appears above leftover ingredients.
            if (strIngredientListToPrint.Length == 0 && strMethodToPrint.Length > 0)
            {
                if (blnIngredientDrawn)
                {
                    // Starts below the ingredient lines drawn on this page: their line count plus
                    // two lines of gap.
                    y = y + fnt10Plain.Height * (intLinesFilled + 2);
                    g.DrawString("Method", fnt10BoldUnderlined, Brushes.Black, x, y);
                    y = y + Convert.ToInt32(fnt10Plain.Height * 1.5);

                    Size sz = new Size(intScaleWidth, iLimit - y - fnt10Plain.Height);
                    RectangleF rectF1 = new RectangleF(x, y, sz.Width, sz.Height);
                    g.MeasureString(strMethodToPrint, fnt10Plain, sz, StringFormat.GenericTypographic, out intCharactersFitted, out intLinesFilled);
                    g.DrawString(this.strMethodToPrint.Substring(0, intCharactersFitted), fnt10Plain, Brushes.Black, rectF1, StringFormat.GenericTypographic);
                }
                else
                {
                    // Continued version.
                    g.DrawString("Method (Continued)", fnt10BoldUnderlined, Brushes.Black, 100, y);
                    y = y + Convert.ToInt32(fnt10Plain.Height * 1.5);

                    Size sz = new Size(intScaleWidth, iLimit - y - fnt10Plain.Height);
                    RectangleF rectF1 = new RectangleF(x, y, sz.Width, sz.Height);
                    g.MeasureString(strMethodToPrint, fnt10Plain, sz, StringFormat.GenericTypographic, out intCharactersFitted, out intLinesFilled);
                    g.DrawString(this.strMethodToPrint.Substring(0, intCharactersFitted), fnt10Plain, Brushes.Black, rectF1, StringFormat.GenericTypographic);
                }
                // Cuts off the method text in the same way as the ingredients.
                this.strMethodToPrint = this.strMethodToPrint.Substring(intCharactersFitted);
            }
            // Any text left in either string asks for another page.
            if (strIngredientListToPrint.Length > 0 || strMethodToPrint.Length > 0)
            {
                blnMorePages = true;
            }
            else
            {
                blnMorePages = false;
            }

            intPrintPageNumber++;
            return blnMorePages;
        }
        /// <summary>
        /// End Printing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            MessageBox.Show(printDocument1.DocumentName + " has finished printing.");
        }

        /// <summary>
        /// Starts the Print Preview and Printing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Lets the user pick a printer, then shows the preview. Printing itself starts from
            // the preview's Print button, which printPreviewToolBar_ButtonClick handles.
            InitialiseDrawNewRecipe2();
            PrintDialog pd = new PrintDialog();
            pd.Document = printDocument1;
            // The dialog's choices are stored on printDocument1, the same document the preview
            // then renders.
            DialogResult result = pd.ShowDialog();

            if (result == DialogResult.OK) // Test result.
            {
                InitialiseDrawNewRecipe2();
                // Under Mono the dialog leaves a printing controller on the document, which the
                // preview would then print through instead of drawing its pages.
                printDocument1.PrintController = new StandardPrintController();

                printPreviewDialog1.Document = printDocument1;
                printPreviewDialog1.ShowDialog();
            }
            return;

        }
        /// <summary>
        /// Prints the previewed recipe to the chosen printer from the preview's Print button.
        /// </summary>
        private void printPreviewToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The preview toolbar's print button is recognised by its tooltip text.
            if (e.Button.ToolTipText == "Print")
            {
                printDocument1.PrintController = new StandardPrintController();
                // Set only for the length of this Print call, so printDocument1_PrintPage scales
                // only the pages that go to the printer and the preview stays unscaled.
                blnPrintToPrinter = true;
                printDocument1.Print();
                blnPrintToPrinter = false;
            }
        }
        /// <summary>
        /// Next button, shows our next page depending on which page we are up to
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (intPageNumber)
            {
                case 0:
                    ShowPortionsPage();
                    break;
                case 1:
                    ShowNewRecipePage();
                    break;
                case 2:
                    break;
                case 3:
                    ShowNewRecipePage();
                    break;
            }
        }
        /// <summary>
        /// Back button, shows our previous page depending on which page we are at
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (intPageNumber)
            {
                case 1:
                    ShowIngredientsPage();
                    break;
                case 2:
                    ShowPortionsPage();
                    tbMethod.Text = strMethod;
                    break;
                case 3:
                    ShowNewRecipePage();
                    break;
                case 0:
                    break;
            }
        }

        /// <summary>
        /// Puts a plain-text version of the summary page on the clipboard, built in the same order
        /// as FillTextBoxIngredients from a fresh DoList. The Method section is left out when the
        /// method box is empty.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            string strOutput = "--Recipe Converter--\r\n\r\n";
            strOutput += tbRecipeName.Text + "\r\n";
            strOutput += "Portions\\Servings: " + tbNewPortions.Text + "\r\n\r\n";
            strOutput += "Ingredients\r\n";
            strOutput += strIngredientListHeader + "\r\n";
            strOutput += DoList();
            if (tbMethod.Text != "")
            {
                strOutput += "\r\n\r\n";
                strOutput += "Method\r\n";
                strOutput += tbMethod.Text;
            }
            Clipboard.SetDataObject(strOutput);
        }
        /// <summary>
        /// Writes the recipe as XML: a RecipeConverter element holding FileFormatVersion,
        /// RecipeName, Portions, NewPortions, IngredientList and Method, in that order, which
        /// LoadRecipe reads back in the same order. Amounts are stored as typed, before scaling,
        /// together with the unit's short description rather than its list index.
        /// </summary>
        private void SaveRecipe()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Recipe File|*.rcp";
            sfd.Title = "Save the Recipe File";
            // A cancelled dialog leaves FileName empty, so nothing is written.
            sfd.ShowDialog();

            // If the file name is not an empty string open it for saving.
            if (sfd.FileName != "")
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("\t");
                settings.NewLineOnAttributes = true;

                // The using block closes the file even when a write throws.
                using (XmlWriter writer = XmlWriter.Create(sfd.FileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("RecipeConverter");
                    // Write our header
                    writer.WriteElementString("FileFormatVersion", "1");
                    writer.WriteElementString("RecipeName", tbRecipeName.Text);
                    writer.WriteElementString("Portions", tbPortions.Text);
                    writer.WriteElementString("NewPortions", tbNewPortions.Text);
                    // Cycle through and write our Ingredients
                    writer.WriteStartElement("IngredientList");
                    string strName;
                    string strAmount1;
                    string strAmount2;
                    ComboBox cb;
                    for (int intCount = 1; intCount <= IngredientCount; intCount++)
                    {
                        strName = "tbIngredient" + intCount;
                        strAmount1 = "tbAmount" + intCount;
                        strAmount2 = "tbAmountB" + intCount;
                        cb = (ComboBox)pnlIngredients.Controls["cbUnit" + intCount];
                        // Same filter as DoList: rows without a unit or an amount, such as the
                        // trailing blank row, are not saved.
                        if (cb.SelectedIndex != -1 && pnlIngredients.Controls[strAmount1].Text != "")
                        {
                            writer.WriteStartElement("Ingredient");
                            writer.WriteElementString("Name", pnlIngredients.Controls[strName].Text);
                            writer.WriteElementString("Amount", pnlIngredients.Controls[strAmount1].Text);
                            writer.WriteElementString("AmountB", pnlIngredients.Controls[strAmount2].Text);
                            // The short description is what getIndex matches back on load.
                            writer.WriteElementString("Units", myConversion[cb.SelectedIndex].ShortDescription);
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    // Write our Method
                    writer.WriteElementString("Method", tbMethod.Text);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    
                }
            }
        }
        /// <summary>
        /// Reads a file written by SaveRecipe element by element, in exactly the order it was
        /// written. ReadStartElement and ReadElementString throw XmlException when the next element
        /// has another name, and the catch shows that message. Rows are rebuilt starting from a
        /// single blank row, and each ingredient fills the current last row.
        /// </summary>
        private void LoadRecipe()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Recipe File|*.rcp";
            ofd.Title = "Open the Recipe File";
            ofd.ShowDialog();

            if (ofd.FileName != "")
            {
                // A read error or a file that is not a recipe is shown in a message. Whatever
                // happens, the finally block closes the reader and shows the result page.
                XmlTextReader reader = new XmlTextReader(ofd.FileName);
                try
                {
                    // Do not resolve external entities
                    reader.XmlResolver = null;
                    // Allow us to skip any whitespace such as tabs and new lines
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    // Move to our first tag
                    reader.MoveToContent();
                    // Start reading the XML file
                    reader.ReadStartElement("RecipeConverter");
                    // The version is read to move past it; its value is not used.
                    reader.ReadElementString("FileFormatVersion");
                    tbRecipeName.Text = reader.ReadElementString("RecipeName");
                    tbPortions.Text = reader.ReadElementString("Portions");
                    tbNewPortions.Text = reader.ReadElementString("NewPortions");
                    // Read our ingredient list
                    string strName;
                    string strAmount1;
                    string strAmount2;
                    ComboBox cb;
                    reader.ReadStartElement("IngredientList");
                    // Clears the old rows only after the header has been read, leaving row 1 as
                    // the row to fill.
                    DeleteAllLines();
                    while (reader.IsStartElement("Ingredient"))
                    {
                        // IngredientCount names the row to fill. Writing the amount below raises
                        // tbAmountChanged on the last row, whose AddLine adds the next blank row
                        // and raises the count, so the next ingredient goes into that new row.
                        strName = "tbIngredient" + IngredientCount;
                        strAmount1 = "tbAmount" + IngredientCount;
                        strAmount2 = "tbAmountB" + IngredientCount;
                        cb = (ComboBox)pnlIngredients.Controls["cbUnit" + IngredientCount];
                        reader.ReadStartElement("Ingredient");
                        pnlIngredients.Controls[strName].Text = reader.ReadElementString("Name");
                        pnlIngredients.Controls[strAmount1].Text = reader.ReadElementString("Amount");
                        string strAmountB = reader.ReadElementString("AmountB");
                        // Setting SelectedIndex raises SelectedIndexChanged, which runs
                        // comboBoxProcessChange and sets this row's ounce box to "0", so the
                        // AmountB value read above is written only after it. A short
                        // description that getIndex cannot find gives -1, which leaves the row
                        // without a unit, so DoList and SaveRecipe skip it.
                        cb.SelectedIndex = getIndex(reader.ReadElementString("Units"));
                        pnlIngredients.Controls[strAmount2].Text = strAmountB;
                        // Enabled here because tbIngredientEnter, which normally enables it, only
                        // runs when the user enters the name box.
                        cb.Enabled = true;
                        reader.ReadEndElement();
                    }
                    // Read our Method
                    reader.ReadEndElement();
                    tbMethod.Text = reader.ReadElementString("Method");
                    // Keeps strMethod in step with the loaded method.
                    strMethod = tbMethod.Text;
                    // Finish reading our file
                    reader.ReadEndElement();
                }
                catch (IOException readError)
                {
                    // A file that cannot be read is reported, and the finally block below still
                    // runs.
                    MessageBox.Show(readError.Message);
                }
                catch (XmlException notARecipe)
                {
                    MessageBox.Show(notARecipe.Message);
                }
                finally
                {
                    // Runs after success or after a shown error, so the summary page appears even
                    // when loading stopped part way.
                    if (reader != null)
                        reader.Close();
                    // Show our finished page
                    ShowNewRecipePage();
                }

            }
        }
        /// <summary>
        /// Searches myConversion for a short description and returns −1 when none matches; for
        /// example, "lbOz" gives 17. The short descriptions set in frmRecipe_Load are all distinct,
        /// so at most one entry matches.
        /// </summary>
        private int getIndex(string shortDescription)
        {
            int intIndex = -1;
            for (int i = 0; i < myConversion.Length; i++)
            {
                if (myConversion[i].ShortDescription == shortDescription)
                {
                    intIndex = i;
                }
            }

            return intIndex;
        }
        /// <summary>
        /// Each Show...Page method records the page number and sets blnMyChange before changing
        /// SelectedTab, because tabRecipe_Selecting cancels any change made without the flag.
        /// </summary>
        private void ShowIngredientsPage()
        {
            intPageNumber = 0;
            blnMyChange = true;
            tabRecipe.SelectedTab = tabAddIngredients;
        }
        private void ShowPortionsPage()
        {
            intPageNumber = 1;
            blnMyChange = true;
            tabRecipe.SelectedTab = tabPortions;
        }

        private void ShowMethodPage()
        {
            intPageNumber = 2;
            // Remembers the method text as it was when the page was entered.
            strMethod = tbMethod.Text;
            blnMyChange = true;
            tabRecipe.SelectedTab = tabMethod;
        }

        private void ShowNewRecipePage()
        {
            intPageNumber = 3;
            // The summary is rebuilt before its tab is shown, so it reflects the current rows and
            // portion counts.
            FillTextBoxIngredients();
            blnMyChange = true;
            tabRecipe.SelectedTab = tabNewRecipe;
        }

        /// <summary>
        /// Rebuilds the read-only summary. Each SelectionFont or SelectionAlignment is set just
        /// before AppendText, so it applies to the text appended next; this gives a centred title,
        /// bold underlined headings, a bold column header and the plain fixed-width list from
        /// DoList.
        /// </summary>
        private void FillTextBoxIngredients()
        {
            rtbNewRecipe.DeselectAll();
            // Clearing first makes the appending start from an empty box each time.
            rtbNewRecipe.Text = "";
            rtbNewRecipe.Font = fnt10Plain;



            rtbNewRecipe.SelectionFont = fntTitle;
            rtbNewRecipe.SelectionAlignment = HorizontalAlignment.Center;
            rtbNewRecipe.AppendText(tbRecipeName.Text + "\r\n\r\n");
            rtbNewRecipe.SelectionAlignment = HorizontalAlignment.Left;
            rtbNewRecipe.AppendText("Portions\\Servings: " + tbNewPortions.Text + "\r\n\r\n");
            rtbNewRecipe.SelectionFont = fnt10BoldUnderlined;

            rtbNewRecipe.AppendText("Ingredients\r\n\r\n");
            rtbNewRecipe.SelectionFont = fnt10Bold;
            rtbNewRecipe.AppendText(strIngredientListHeader + "\r\n");
            rtbNewRecipe.SelectionFont = fnt10Plain;
            rtbNewRecipe.AppendText(DoList());
            if (tbMethod.Text != "")
            {
                rtbNewRecipe.SelectionFont = fnt10BoldUnderlined;
                rtbNewRecipe.AppendText("\r\n\r\nMethod\r\n\r\n");
                rtbNewRecipe.SelectionFont = fnt10Plain;
                rtbNewRecipe.AppendText(tbMethod.Text);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Shows the splash, then requires the registration form to report Complete; otherwise the
        /// main form disposes itself. On success it builds the 21-entry unit table, then the shared
        /// converters, then the first ingredient row. The table must come first because AddLine
        /// fills each unit box from myConversion.
        /// </summary>
        private void frmRecipe_Load(object sender, EventArgs e)
        {
            frmSplash.ShowForm();
            #region Registration
            frmRegistration objfrmRegistration = new frmRegistration();

            if (!objfrmRegistration.Complete)
            {
                objfrmRegistration.StartPosition =
                      FormStartPosition.CenterParent;
                objfrmRegistration.ShowDialog();
            }
            // If file is complete (and a valid one)
            if (objfrmRegistration.Complete)
            {
                // Entry order sets the order of the unit lists. Saved files hold short
                // descriptions, so reordering does not break loading, but each short description
                // needs a case in GetOriginal, GetMetric and GetImperial, or those return "Error".
                myConversion = new clsConversion[21];
                myLength = new clsLength();
                myMass = new clsMass();
                myVolume = new clsVolume();
                // Next stays off until tbAmountChanged sees a value in row 1.
                btnIngredientsNext.Enabled = false;
                for (int intCounter = 0; intCounter < myConversion.Length; intCounter++)
                {
                    myConversion[intCounter] = new clsConversion();
                }
                myConversion[0].Initialise("cm (also centimeter or centimetre)", strCM);
                myConversion[1].Initialise("cup (also c)", strCup);
                myConversion[2].Initialise("dl, (also deciliter, decilitre)", strDl);
                myConversion[3].Initialise("each or whole (e.g. Egg)", strOff);
                myConversion[4].Initialise("fluid ounce (also fl oz)", strFlOz);
                myConversion[5].Initialise("g (also gram or gramme)", strGram);
                myConversion[6].Initialise("gallon, Imperial (also g or gal)", strGal);
                myConversion[7].Initialise(strGill, strGill);
                myConversion[8].Initialise("inch (also in or \")", strIn);
                myConversion[9].Initialise("kg (also kilogram or kilogramme)", strKg);
                myConversion[10].Initialise("l, (also liter, litre)", strLitre);
                myConversion[11].Initialise("mg (also milligram or milligramme)", strMg);
                myConversion[12].Initialise("ml, (also milliliter, millilitre, cc)", strMl);
                myConversion[13].Initialise("mm (also milimeter or millimetre)", strMM);
                myConversion[14].Initialise("ounce (also oz)", strOz);
                myConversion[15].Initialise("pint, Imperial (also p, pt, or fl pt)", strPt);
                myConversion[16].Initialise("pound (also lb or #)", strLb);
                myConversion[17].Initialise("pounds and ounces (lb & oz)", strLbOz);
                myConversion[18].Initialise("quart, Imperial (also q, qt, or fl qt)", strQt);
                myConversion[19].Initialise("tablespoon (also T, tbl., tbs., or tbsp.)", strTbsp);
                myConversion[20].Initialise("teaspoon (also t or tsp.)", strTsp);
                AddLine();
                // Both portion boxes share one handler, so both get the same 1 to 999 rule.
                tbPortions.Validating += new System.ComponentModel.CancelEventHandler(tbPortionsValidating);
                tbNewPortions.Validating += new System.ComponentModel.CancelEventHandler(tbPortionsValidating);

            }
            else
            {
                objfrmRegistration = null;
                // Closes the form when registration is not complete.
                Dispose();
            }
            #endregion
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadRecipe();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveRecipe();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Under Mono, Close validates every box first, and the empty amount of the trailing
            // blank row refuses it, so the window is disposed instead.
            Dispose();
        }

        private void btnAddMethod_Click(object sender, EventArgs e)
        {
            ShowMethodPage();
        }

        /// <summary>
        /// Clears the rows back to one blank row and resets the name and the method. Both portion
        /// counts are set to 10, so the scale factor starts at 1.
        /// </summary>
        private void newRecipeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteAllLines();
            tbMethod.Text = "";
            strMethod = "";
            tbRecipeName.Text = "";
            tbPortions.Text = "10";
            tbNewPortions.Text = "10";
        }

        private void tabRecipe_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancel the selecting so that we define what page we want to be on. Stop the arrow keys from doing anything
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabRecipe_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // A change requested through a Show...Page method passes once and the flag is cleared.
            // Any other change, such as a click on a tab header or an arrow key, is cancelled, and
            // the page named by intPageNumber is selected again.
            if (!blnMyChange)
            {
                e.Cancel = true;
                switch (intPageNumber)
                {
                    case 0:
                        tabRecipe.SelectedTab = tabAddIngredients;
                        break;
                    case 1:
                        tabRecipe.SelectedTab = tabPortions;
                        break;
                    case 2:
                        tabRecipe.SelectedTab = tabMethod;
                        break;
                    case 3:
                        tabRecipe.SelectedTab = tabNewRecipe;
                        break;
                    default:
                        tabRecipe.SelectedTab = tabAddIngredients;
                        break;
                }
            }
            else
            {
                blnMyChange = false;
            }
        }

        /// <summary>
        /// Wizard order is Ingredients, Portions, Method, New Recipe; each Next and Back button
        /// moves one step through the Show...Page methods.
        /// </summary>
        private void btnIngredientsNext_Click(object sender, EventArgs e)
        {
            ShowPortionsPage();
        }

        private void btnPortionsNext_Click(object sender, EventArgs e)
        {
            ShowMethodPage();
        }

        private void btnMethodNext_Click(object sender, EventArgs e)
        {
            ShowNewRecipePage();
        }

        private void btnNewRecipeBack_Click(object sender, EventArgs e)
        {
            ShowMethodPage();
        }

        private void btnMethodBack_Click(object sender, EventArgs e)
        {
            ShowPortionsPage();
        }

        private void btnPortionsBack_Click(object sender, EventArgs e)
        {
            ShowIngredientsPage();
        }

        /// <summary>
        /// Opens the site in the default browser. On Unix the address goes to xdg-open directly. A
        /// Win32Exception is shown only for the one error code tested, and the message of any other
        /// exception is shown.
        /// </summary>
        private void ralveLionetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = "http://www.cookbook-tools.example";

            try
            {
                // Mono's shell execute finds xdg-open but does not run it, so on Unix the address
                // is handed to xdg-open itself.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", url);
                else
                    Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// Shows the About form through its own ShowForm method.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout.ShowForm();
        }
        #endregion
    }
}
