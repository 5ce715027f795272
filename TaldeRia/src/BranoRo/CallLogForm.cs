/*
 * Borderless call-history window that wraps a PhoneLogView. It adds rows from the owner's
 * AddIncomingLog and AddOutgoingLog calls, then filters them by tab (all, in, out, missed), by
 * four line checkboxes and by a debounced search box. The view's events are wired in the
 * constructor to handlers that pass contact additions, number selections and the empty/non-empty
 * state on to the owner's delegate fields or to the shared empty/confirmation panel. Every filter
 * refresh reads the checkbox states afresh through GetUnCheckLineList, and isSuspended lets
 * ChooseLine batch four checkbox changes into one refresh. Missed calls are marked viewed when the
 * user leaves the missed tab, closes the window from it, or clears the history, and each of these
 * raises OnMissedCallViewed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VelvoNix;
using VelvoNix.ButtonCtrl;
using BranoRo.Properties;
using System.Collections.Generic;

namespace BranoRo
{
    /// <summary>
    /// Borderless call-history window. Closing it only hides it, so one instance is reused. Line
    /// filters are tracked as the list of unchecked line ids: 0 = LIGNE 1, 1 = LIGNE 2, 2 = CELL A,
    /// 3 = CELL B.
    /// </summary>
    public class CallLogForm : Form
    {
        #region Variale Declaration
        public delegate void GlobalMethodOfAddContactMethod(TreeNode node);
        public delegate TreeNode GlobalMethodOfGetContactTreeNodeMethod(string userName, string phoneNumber);
        public delegate void GlobalMethodOfUpdateContactMethod(TreeNode node, TreeNode original);
        public delegate void OnContactSelectedMethod(string name, string number);
        public delegate void NotificationMethod(object sender);
        /// <summary>
        /// Called only from GetPhoneNumberEventHandler, with the name first; when it is null the
        /// selection is dropped.
        /// </summary>
        public OnContactSelectedMethod OnContactSelected;
        /// <summary>
        /// Raised from FormClosing after the window is hidden, whatever the close reason.
        /// </summary>
        public NotificationMethod OnWindowHide;
        /// <summary>
        /// Raised after missed calls on checked lines are marked viewed, and after the whole
        /// history is cleared.
        /// </summary>
        public NotificationMethod OnMissedCallViewed;
        public GlobalMethodOfGetContactTreeNodeMethod GlobalMethodOfGetContactTreeNode;
        public GlobalMethodOfUpdateContactMethod GlobalMethodOfUpdateContact;
        /// <summary>
        /// Invoked by ContactAddedEvent with the node the log view supplies; nothing happens when
        /// it is null.
        /// </summary>
        public GlobalMethodOfAddContactMethod GlobalMethodOfAddContact;

        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a client click as a press on the
        /// title bar, which is how this caption-less form is dragged.
        /// </summary>
        private const int WM_ACTIVEWINDOW = 4000;
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_LBUTTONDOWN = 0x0201;
        private const int VOLUMESTEP = 12;
        /// <summary>
        /// Set to true only inside ChooseLine, which covers exactly the span of its four checkbox
        /// assignments.
        /// </summary>
        private bool isSuspended;

        /// <summary>
        /// The search timer and the log view are constructed with this container, so disposing it
        /// in Dispose releases them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label m_title;
        private VButton m_closeBtn;
        private VButton m_minizeBtn;
        private PhoneLogView m_historyLogView;
        private Panel m_emptyLogPanel;
        private Label m_emptyLogLabel;
        private Panel panel1;
        private VButton m_BtnImport;
        private Panel panel2;
        private VButton m_clearSearchBtn;
        private TextBox m_SearchTB;
        /// <summary>
        /// The Checked states of these four checkboxes are the single source of the line filter;
        /// the picture boxes only mirror them.
        /// </summary>
        private CheckBox m_line1Check;
        private CheckBox m_cellBCheck;
        private CheckBox m_cellACheck;
        private CheckBox m_line2Check;
        private PictureBox m_cellBCheckBox;
        private PictureBox m_cellACheckBox;
        private PictureBox m_line2CheckBox;
        private PictureBox m_line1CheckBox;
        private Timer m_searchTimer;
        private VButton m_yesBtn;
        private VButton m_cancelBtn;
        private Panel m_tabPanel;
        private Label m_allTabBtn;
        private Label m_missedTabBtn;
        private Label m_outTabBtn;
        private Label m_inTabBtn;
        /// <summary>
        /// Its Click is wired to m_missedTabBtn_Click, so clicking the count opens the missed tab.
        /// </summary>
        private Label m_missedBadge;
        #endregion
        #region private method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_title = new System.Windows.Forms.Label();
            this.m_emptyLogPanel = new System.Windows.Forms.Panel();
            this.m_emptyLogLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_tabPanel = new System.Windows.Forms.Panel();
            this.m_missedBadge = new System.Windows.Forms.Label();
            this.m_missedTabBtn = new System.Windows.Forms.Label();
            this.m_outTabBtn = new System.Windows.Forms.Label();
            this.m_inTabBtn = new System.Windows.Forms.Label();
            this.m_allTabBtn = new System.Windows.Forms.Label();
            this.m_cellBCheckBox = new System.Windows.Forms.PictureBox();
            this.m_cellACheckBox = new System.Windows.Forms.PictureBox();
            this.m_line2CheckBox = new System.Windows.Forms.PictureBox();
            this.m_line1CheckBox = new System.Windows.Forms.PictureBox();
            this.m_cellBCheck = new System.Windows.Forms.CheckBox();
            this.m_cellACheck = new System.Windows.Forms.CheckBox();
            this.m_line2Check = new System.Windows.Forms.CheckBox();
            this.m_line1Check = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_SearchTB = new System.Windows.Forms.TextBox();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.m_clearSearchBtn = new VButton();
            this.m_BtnImport = new VButton();
            this.m_yesBtn = new VButton();
            this.m_cancelBtn = new VButton();
            this.m_historyLogView = new PhoneLogView(this.components);
            this.m_closeBtn = new VButton();
            this.m_minizeBtn = new VButton();
            this.m_emptyLogPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_tabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cellBCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cellACheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_line2CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_line1CheckBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_title
            // 
            this.m_title.AutoSize = true;
            this.m_title.BackColor = System.Drawing.Color.Transparent;
            this.m_title.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_title.ForeColor = System.Drawing.Color.White;
            this.m_title.Location = new System.Drawing.Point(60, 6);
            this.m_title.Name = "m_title";
            this.m_title.Size = new System.Drawing.Size(268, 24);
            this.m_title.TabIndex = 46;
            this.m_title.Text = "RÉPERTOIRE AFFICHEUR";
            this.m_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CallLogForm_MouseDown);
            // 
            // m_emptyLogPanel
            // 
            this.m_emptyLogPanel.BackColor = System.Drawing.Color.White;
            this.m_emptyLogPanel.Controls.Add(this.m_yesBtn);
            this.m_emptyLogPanel.Controls.Add(this.m_cancelBtn);
            this.m_emptyLogPanel.Controls.Add(this.m_emptyLogLabel);
            this.m_emptyLogPanel.Location = new System.Drawing.Point(6, 180);
            this.m_emptyLogPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_emptyLogPanel.Name = "m_emptyLogPanel";
            this.m_emptyLogPanel.Size = new System.Drawing.Size(392, 408);
            this.m_emptyLogPanel.TabIndex = 81;
            this.m_emptyLogPanel.Visible = false;
            // 
            // m_emptyLogLabel
            // 
            this.m_emptyLogLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_emptyLogLabel.Location = new System.Drawing.Point(17, 0);
            this.m_emptyLogLabel.Name = "m_emptyLogLabel";
            this.m_emptyLogLabel.Size = new System.Drawing.Size(356, 213);
            this.m_emptyLogLabel.TabIndex = 0;
            this.m_emptyLogLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.m_tabPanel);
            this.panel1.Controls.Add(this.m_cellBCheckBox);
            this.panel1.Controls.Add(this.m_cellACheckBox);
            this.panel1.Controls.Add(this.m_line2CheckBox);
            this.panel1.Controls.Add(this.m_line1CheckBox);
            this.panel1.Controls.Add(this.m_cellBCheck);
            this.panel1.Controls.Add(this.m_cellACheck);
            this.panel1.Controls.Add(this.m_line2Check);
            this.panel1.Controls.Add(this.m_line1Check);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.m_BtnImport);
            this.panel1.Controls.Add(this.m_emptyLogPanel);
            this.panel1.Controls.Add(this.m_historyLogView);
            this.panel1.Controls.Add(this.m_title);
            this.panel1.Controls.Add(this.m_closeBtn);
            this.panel1.Controls.Add(this.m_minizeBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(403, 600);
            this.panel1.TabIndex = 82;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CallLogForm_MouseDown);
            // 
            // m_tabPanel
            // 
            this.m_tabPanel.BackgroundImage = global::BranoRo.Properties.Resources.CallLogAllBG;
            this.m_tabPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_tabPanel.Controls.Add(this.m_missedBadge);
            this.m_tabPanel.Controls.Add(this.m_missedTabBtn);
            this.m_tabPanel.Controls.Add(this.m_outTabBtn);
            this.m_tabPanel.Controls.Add(this.m_inTabBtn);
            this.m_tabPanel.Controls.Add(this.m_allTabBtn);
            this.m_tabPanel.Location = new System.Drawing.Point(5, 146);
            this.m_tabPanel.Name = "m_tabPanel";
            this.m_tabPanel.Size = new System.Drawing.Size(394, 35);
            this.m_tabPanel.TabIndex = 93;
            // 
            // m_missedBadge
            // 
            this.m_missedBadge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_missedBadge.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_missedBadge.ForeColor = System.Drawing.Color.White;
            this.m_missedBadge.Image = global::BranoRo.Properties.Resources.MissedIcon;
            this.m_missedBadge.Location = new System.Drawing.Point(357, 3);
            this.m_missedBadge.Name = "m_missedBadge";
            this.m_missedBadge.Size = new System.Drawing.Size(25, 24);
            this.m_missedBadge.TabIndex = 9;
            this.m_missedBadge.Text = "0";
            this.m_missedBadge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_missedBadge.Visible = false;
            this.m_missedBadge.Click += new System.EventHandler(this.m_missedTabBtn_Click);
            // 
            // m_missedTabBtn
            // 
            this.m_missedTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_missedTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_missedTabBtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_missedTabBtn.ForeColor = System.Drawing.Color.Gray;
            this.m_missedTabBtn.Location = new System.Drawing.Point(257, 0);
            this.m_missedTabBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_missedTabBtn.Name = "m_missedTabBtn";
            this.m_missedTabBtn.Size = new System.Drawing.Size(126, 33);
            this.m_missedTabBtn.TabIndex = 8;
            this.m_missedTabBtn.Text = "MANQUÉ";
            this.m_missedTabBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_missedTabBtn.Click += new System.EventHandler(this.m_missedTabBtn_Click);
            // 
            // m_outTabBtn
            // 
            this.m_outTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_outTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_outTabBtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_outTabBtn.ForeColor = System.Drawing.Color.Gray;
            this.m_outTabBtn.Location = new System.Drawing.Point(176, 0);
            this.m_outTabBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_outTabBtn.Name = "m_outTabBtn";
            this.m_outTabBtn.Size = new System.Drawing.Size(68, 33);
            this.m_outTabBtn.TabIndex = 7;
            this.m_outTabBtn.Text = "SORTIE";
            this.m_outTabBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_outTabBtn.Click += new System.EventHandler(this.m_outTabBtn_Click);
            // 
            // m_inTabBtn
            // 
            this.m_inTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_inTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_inTabBtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_inTabBtn.ForeColor = System.Drawing.Color.Gray;
            this.m_inTabBtn.Location = new System.Drawing.Point(91, 0);
            this.m_inTabBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_inTabBtn.Name = "m_inTabBtn";
            this.m_inTabBtn.Size = new System.Drawing.Size(70, 33);
            this.m_inTabBtn.TabIndex = 6;
            this.m_inTabBtn.Text = "ENTRÉE";
            this.m_inTabBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_inTabBtn.Click += new System.EventHandler(this.m_inTabBtn_Click);
            // 
            // m_allTabBtn
            // 
            this.m_allTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_allTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_allTabBtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_allTabBtn.ForeColor = System.Drawing.Color.Gray;
            this.m_allTabBtn.Location = new System.Drawing.Point(11, 0);
            this.m_allTabBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_allTabBtn.Name = "m_allTabBtn";
            this.m_allTabBtn.Size = new System.Drawing.Size(62, 33);
            this.m_allTabBtn.TabIndex = 5;
            this.m_allTabBtn.Text = "TOUT";
            this.m_allTabBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_allTabBtn.Click += new System.EventHandler(this.m_allTabBtn_Click);
            // 
            // m_cellBCheckBox
            // 
            this.m_cellBCheckBox.Image = global::BranoRo.Properties.Resources.CallLogLineChecked;
            this.m_cellBCheckBox.Location = new System.Drawing.Point(358, 83);
            this.m_cellBCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_cellBCheckBox.Name = "m_cellBCheckBox";
            this.m_cellBCheckBox.Size = new System.Drawing.Size(33, 33);
            this.m_cellBCheckBox.TabIndex = 92;
            this.m_cellBCheckBox.TabStop = false;
            this.m_cellBCheckBox.Click += new System.EventHandler(this.m_cellBCheckBox_Click);
            // 
            // m_cellACheckBox
            // 
            this.m_cellACheckBox.Image = global::BranoRo.Properties.Resources.CallLogLineChecked;
            this.m_cellACheckBox.Location = new System.Drawing.Point(259, 83);
            this.m_cellACheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_cellACheckBox.Name = "m_cellACheckBox";
            this.m_cellACheckBox.Size = new System.Drawing.Size(33, 33);
            this.m_cellACheckBox.TabIndex = 91;
            this.m_cellACheckBox.TabStop = false;
            this.m_cellACheckBox.Click += new System.EventHandler(this.m_cellACheckBox_Click);
            // 
            // m_line2CheckBox
            // 
            this.m_line2CheckBox.Image = global::BranoRo.Properties.Resources.CallLogLineChecked;
            this.m_line2CheckBox.Location = new System.Drawing.Point(165, 83);
            this.m_line2CheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_line2CheckBox.Name = "m_line2CheckBox";
            this.m_line2CheckBox.Size = new System.Drawing.Size(33, 33);
            this.m_line2CheckBox.TabIndex = 90;
            this.m_line2CheckBox.TabStop = false;
            this.m_line2CheckBox.Click += new System.EventHandler(this.m_line2CheckBox_Click);
            // 
            // m_line1CheckBox
            // 
            this.m_line1CheckBox.Image = global::BranoRo.Properties.Resources.CallLogLineChecked;
            this.m_line1CheckBox.Location = new System.Drawing.Point(67, 83);
            this.m_line1CheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_line1CheckBox.Name = "m_line1CheckBox";
            this.m_line1CheckBox.Size = new System.Drawing.Size(33, 33);
            this.m_line1CheckBox.TabIndex = 89;
            this.m_line1CheckBox.TabStop = false;
            this.m_line1CheckBox.Click += new System.EventHandler(this.m_line1CheckBox_Click);
            // 
            // m_cellBCheck
            // 
            this.m_cellBCheck.AutoSize = true;
            this.m_cellBCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_cellBCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_cellBCheck.Checked = true;
            this.m_cellBCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cellBCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cellBCheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cellBCheck.ForeColor = System.Drawing.Color.Gray;
            this.m_cellBCheck.Location = new System.Drawing.Point(304, 89);
            this.m_cellBCheck.Name = "m_cellBCheck";
            this.m_cellBCheck.Size = new System.Drawing.Size(70, 20);
            this.m_cellBCheck.TabIndex = 88;
            this.m_cellBCheck.Text = "CELL B";
            this.m_cellBCheck.UseVisualStyleBackColor = true;
            this.m_cellBCheck.CheckedChanged += new System.EventHandler(this.m_cellBCheck_CheckedChanged);
            // 
            // m_cellACheck
            // 
            this.m_cellACheck.AutoSize = true;
            this.m_cellACheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_cellACheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_cellACheck.Checked = true;
            this.m_cellACheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cellACheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cellACheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cellACheck.ForeColor = System.Drawing.Color.Gray;
            this.m_cellACheck.Location = new System.Drawing.Point(205, 89);
            this.m_cellACheck.Name = "m_cellACheck";
            this.m_cellACheck.Size = new System.Drawing.Size(70, 20);
            this.m_cellACheck.TabIndex = 87;
            this.m_cellACheck.Text = "CELL A";
            this.m_cellACheck.UseVisualStyleBackColor = true;
            this.m_cellACheck.CheckedChanged += new System.EventHandler(this.m_cellACheck_CheckedChanged);
            // 
            // m_line2Check
            // 
            this.m_line2Check.AutoSize = true;
            this.m_line2Check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_line2Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_line2Check.Checked = true;
            this.m_line2Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_line2Check.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_line2Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_line2Check.ForeColor = System.Drawing.Color.Gray;
            this.m_line2Check.Location = new System.Drawing.Point(108, 89);
            this.m_line2Check.Name = "m_line2Check";
            this.m_line2Check.Size = new System.Drawing.Size(74, 20);
            this.m_line2Check.TabIndex = 86;
            this.m_line2Check.Text = "LIGNE 2";
            this.m_line2Check.UseVisualStyleBackColor = true;
            this.m_line2Check.CheckedChanged += new System.EventHandler(this.m_line2Check_CheckedChanged);
            // 
            // m_line1Check
            // 
            this.m_line1Check.AutoSize = true;
            this.m_line1Check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_line1Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_line1Check.Checked = true;
            this.m_line1Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_line1Check.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_line1Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_line1Check.ForeColor = System.Drawing.Color.Gray;
            this.m_line1Check.Location = new System.Drawing.Point(9, 90);
            this.m_line1Check.Name = "m_line1Check";
            this.m_line1Check.Size = new System.Drawing.Size(74, 20);
            this.m_line1Check.TabIndex = 85;
            this.m_line1Check.Text = "LIGNE 1";
            this.m_line1Check.UseVisualStyleBackColor = true;
            this.m_line1Check.CheckedChanged += new System.EventHandler(this.m_line1Check_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BackgroundImage = global::BranoRo.Properties.Resources.CallLogSearchBG;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.m_clearSearchBtn);
            this.panel2.Controls.Add(this.m_SearchTB);
            this.panel2.Location = new System.Drawing.Point(146, 43);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(246, 27);
            this.panel2.TabIndex = 83;
            // 
            // m_SearchTB
            // 
            this.m_SearchTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_SearchTB.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SearchTB.Location = new System.Drawing.Point(29, 4);
            this.m_SearchTB.MaxLength = 32;
            this.m_SearchTB.Name = "m_SearchTB";
            this.m_SearchTB.Size = new System.Drawing.Size(193, 18);
            this.m_SearchTB.TabIndex = 50;
            this.m_SearchTB.Tag = "1";
            this.m_SearchTB.TextChanged += new System.EventHandler(this.m_SearchTB_TextChanged);
            // 
            // m_searchTimer
            // 
            this.m_searchTimer.Interval = 350;
            this.m_searchTimer.Tick += new System.EventHandler(this.m_searchTimer_Tick);
            // 
            // m_clearSearchBtn
            // 
            this.m_clearSearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_clearSearchBtn.BackgroundImage = global::BranoRo.Properties.Resources.SearchCloseBtn;
            this.m_clearSearchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_clearSearchBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_clearSearchBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_clearSearchBtn.FlatAppearance.BorderSize = 0;
            this.m_clearSearchBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_clearSearchBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_clearSearchBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_clearSearchBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clearSearchBtn.ForeColor = System.Drawing.Color.White;
            this.m_clearSearchBtn.Location = new System.Drawing.Point(225, 6);
            this.m_clearSearchBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_clearSearchBtn.MouseHoverImage = global::BranoRo.Properties.Resources.SearchCloseBtn;
            this.m_clearSearchBtn.Name = "m_clearSearchBtn";
            this.m_clearSearchBtn.Size = new System.Drawing.Size(15, 15);
            this.m_clearSearchBtn.TabIndex = 55;
            this.m_clearSearchBtn.Tag = "0";
            this.m_clearSearchBtn.UseVisualStyleBackColor = false;
            this.m_clearSearchBtn.Visible = false;
            this.m_clearSearchBtn.Click += new System.EventHandler(this.m_clearSearchBtn_Click);
            // 
            // m_BtnImport
            // 
            this.m_BtnImport.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.BackgroundImage = global::BranoRo.Properties.Resources.ClearCallLogBGOff;
            this.m_BtnImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_BtnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnImport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_BtnImport.FlatAppearance.BorderSize = 0;
            this.m_BtnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnImport.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnImport.ForeColor = System.Drawing.Color.White;
            this.m_BtnImport.Location = new System.Drawing.Point(9, 45);
            this.m_BtnImport.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnImport.MouseHoverImage = global::BranoRo.Properties.Resources.ClearCallLogBGOn;
            this.m_BtnImport.Name = "m_BtnImport";
            this.m_BtnImport.Size = new System.Drawing.Size(117, 25);
            this.m_BtnImport.TabIndex = 82;
            this.m_BtnImport.Tag = "1";
            this.m_BtnImport.Text = "EFF. RÉP. AFF.";
            this.m_BtnImport.UseVisualStyleBackColor = false;
            this.m_BtnImport.Click += new System.EventHandler(this.m_BtnImport_Click);
            // 
            // m_yesBtn
            // 
            this.m_yesBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.BackgroundImage = global::BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.m_yesBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_yesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_yesBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_yesBtn.FlatAppearance.BorderSize = 0;
            this.m_yesBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_yesBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_yesBtn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yesBtn.ForeColor = System.Drawing.Color.White;
            this.m_yesBtn.Location = new System.Drawing.Point(299, 353);
            this.m_yesBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_yesBtn.MouseHoverImage = global::BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.m_yesBtn.Name = "m_yesBtn";
            this.m_yesBtn.Size = new System.Drawing.Size(80, 36);
            this.m_yesBtn.TabIndex = 32;
            this.m_yesBtn.Text = "OUI";
            this.m_yesBtn.UseCompatibleTextRendering = true;
            this.m_yesBtn.UseVisualStyleBackColor = false;
            this.m_yesBtn.Click += new System.EventHandler(this.m_yesBtn_Click);
            // 
            // m_cancelBtn
            // 
            this.m_cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.BackgroundImage = global::BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.m_cancelBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_cancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cancelBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_cancelBtn.FlatAppearance.BorderSize = 0;
            this.m_cancelBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cancelBtn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cancelBtn.ForeColor = System.Drawing.Color.White;
            this.m_cancelBtn.Location = new System.Drawing.Point(8, 353);
            this.m_cancelBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_cancelBtn.MouseHoverImage = global::BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.m_cancelBtn.Name = "m_cancelBtn";
            this.m_cancelBtn.Size = new System.Drawing.Size(80, 36);
            this.m_cancelBtn.TabIndex = 31;
            this.m_cancelBtn.Text = global::BranoRo.Properties.Resources.BookPanelCancelBtn;
            this.m_cancelBtn.UseCompatibleTextRendering = true;
            this.m_cancelBtn.UseVisualStyleBackColor = false;
            this.m_cancelBtn.Click += new System.EventHandler(this.m_cancelBtn_Click);
            // 
            // m_historyLogView
            // 
            this.m_historyLogView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_historyLogView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_historyLogView.FormattingEnabled = true;
            this.m_historyLogView.Location = new System.Drawing.Point(6, 180);
            this.m_historyLogView.Margin = new System.Windows.Forms.Padding(0);
            this.m_historyLogView.Name = "m_historyLogView";
            this.m_historyLogView.RowHeight = 58;
            this.m_historyLogView.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_historyLogView.Size = new System.Drawing.Size(392, 408);
            this.m_historyLogView.TabIndex = 47;
           // 
            // m_closeBtn
            // 
            this.m_closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.BackgroundImage = global::BranoRo.Properties.Resources.ClsBtnOff;
            this.m_closeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_closeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_closeBtn.FlatAppearance.BorderSize = 0;
            this.m_closeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_closeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_closeBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_closeBtn.ForeColor = System.Drawing.Color.White;
            this.m_closeBtn.Location = new System.Drawing.Point(376, 12);
            this.m_closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_closeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.ClsBtnOn;
            this.m_closeBtn.Name = "m_closeBtn";
            this.m_closeBtn.Size = new System.Drawing.Size(14, 14);
            this.m_closeBtn.TabIndex = 45;
            this.m_closeBtn.Tag = "0";
            this.m_closeBtn.UseVisualStyleBackColor = false;
            this.m_closeBtn.Click += new System.EventHandler(this.m_closeBtn_Click);
            // 
            // m_minizeBtn
            // 
            this.m_minizeBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_minizeBtn.BackgroundImage = global::BranoRo.Properties.Resources.MinimizeOff;
            this.m_minizeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_minizeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_minizeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_minizeBtn.FlatAppearance.BorderSize = 0;
            this.m_minizeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_minizeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_minizeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_minizeBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_minizeBtn.ForeColor = System.Drawing.Color.White;
            this.m_minizeBtn.Location = new System.Drawing.Point(352, 15);
            this.m_minizeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_minizeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.MinimizeOn;
            this.m_minizeBtn.Name = "m_minizeBtn";
            this.m_minizeBtn.Size = new System.Drawing.Size(13, 10);
            this.m_minizeBtn.TabIndex = 44;
            this.m_minizeBtn.Tag = "0";
            this.m_minizeBtn.UseVisualStyleBackColor = false;
            this.m_minizeBtn.Visible = false;
            // 
            // CallLogForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImage = global::BranoRo.Properties.Resources.CallLogBG;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(403, 600);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CallLogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Load += new System.EventHandler(this.CallLogForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CallLogForm_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CallLogForm_FormClosing);
            this.m_emptyLogPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_tabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cellBCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cellACheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_line2CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_line1CheckBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #endregion

        #region public methods

        /// <summary>
        /// InitializeComponent must run before the event wiring below, because it creates
        /// m_historyLogView.
        /// </summary>
        public CallLogForm()
        {
            InitializeComponent();
            isSuspended = false;
            // From here on the view's additions, empty/non-empty changes and number requests reach
            // this form's handlers.
            m_historyLogView.ContactAdded += new PhoneLogView.ContactAddedEvent(ContactAddedEvent);
            m_historyLogView.OnCallLogEmpty += new PhoneLogView.EmptyLog(ShowEmptyLogView);
            m_historyLogView.OnCallLogNotEmpty += new PhoneLogView.EmptyLog(HideEmptyLogView);
            m_historyLogView.GetPhoneNumber += new PhoneLogView.GetPhoneNumberEventHandler(GetPhoneNumberEventHandler);
        }

        public void ContactAddedEvent(TreeNode node)
        {
            if (GlobalMethodOfAddContact != null) GlobalMethodOfAddContact(node);
        }

        /// <summary>
        /// Shows only the given line and opens the missed tab. For example, line_id 2 leaves only
        /// CELL A checked, so the unchecked list is {0, 1, 3}. Any id above 3 unchecks all four
        /// lines.
        /// </summary>
        public void ChooseLine(byte line_id)
        {
            // isSuspended stops each CheckedChanged handler from running its own refresh, so the
            // four assignments below cause one UpdateCallLog instead of four.
            isSuspended = true;
            m_line1Check.Checked = (line_id == 0);
            m_line2Check.Checked = (line_id == 1);
            m_cellACheck.Checked = (line_id == 2);
            m_cellBCheck.Checked = (line_id == 3);
            isSuspended = false;
            UpdateCallLog();
            // The sender is passed so the handler runs as a real tab click. It does not mark
            // anything viewed, so missed calls stay unviewed until the user leaves the tab or
            // closes the window.
            m_missedTabBtn_Click(m_missedTabBtn, EventArgs.Empty);
        }
        /// <summary>
        /// Showing the tabs again is needed because ShowConfirmation hides them; the same panel
        /// serves both the empty message and the confirmation.
        /// </summary>
        private void HideEmptyLogView()
        {
            m_emptyLogPanel.Visible = false;
            m_tabPanel.Visible = true;
        }

        /// <summary>
        /// The yes and cancel buttons are hidden because this panel is also the confirmation
        /// dialog.
        /// </summary>
        private void ShowEmptyLogView()
        {
            m_emptyLogLabel.Text = Resources.CallLogEmpty;
            m_emptyLogPanel.Visible = true;
            // The empty message sits 2 px inside the list area, while the confirmation covers the
            // list exactly.
            m_emptyLogPanel.Left = 8;
            m_emptyLogPanel.Top = 182;
            m_emptyLogPanel.Width = 388;
            m_emptyLogPanel.Height = 404;
            m_cancelBtn.Visible = false;
            m_yesBtn.Visible = false;
            m_tabPanel.Visible = true;
        }
        
        /// <summary>
        /// Reuses m_emptyLogPanel with a different message and exactly the list's bounds. Nothing
        /// is cleared until m_yesBtn_Click runs.
        /// </summary>
        private void ShowConfirmation()
        {
            m_emptyLogLabel.Text = Resources.ClearHistoryComfirmMessage;
            m_emptyLogPanel.Visible = true;
            m_emptyLogPanel.Left = 6;
            m_emptyLogPanel.Top = 180;
            m_emptyLogPanel.Width = 392;
            m_emptyLogPanel.Height = 408;
            m_cancelBtn.Visible = true;
            m_yesBtn.Visible = true;
            // The tabs are hidden while asking for confirmation, so the mode cannot change under
            // the question.
            m_tabPanel.Visible = false;
        }

        /// <summary>
        /// For a non-missed call the badge is left as it was; only a missed call recounts and shows
        /// it.
        /// </summary>
        public void AddIncomingLog(string callerName, string number, byte lineId, bool isMissed)
        {
            m_historyLogView.AddIncomingLog(callerName, number, lineId, isMissed);
            if (isMissed)
            {
                // The badge counts unviewed missed calls only on checked lines.
                int missed_count = m_historyLogView.GetMissedUnviewedCallNumber(GetUnCheckLineList());
                // For example, with LIGNE 1 and CELL B unchecked the list is {0, 3}, so the count
                // covers only LIGNE 2 and CELL A.
                m_missedBadge.Text = missed_count.ToString();
                m_missedBadge.Visible = true;
            }
        }

        public void AddOutgoingLog(string number, string contactName, byte lineId)
        {
            m_historyLogView.AddOutgoingLog(number, contactName, lineId);
        }

        /// <summary>
        /// This overload takes a single line id and ignores the checkbox filters, unlike the list
        /// form used for the badge.
        /// </summary>
        public int GetMissedUnviewedCallNumber(byte lineId)
        {
            return m_historyLogView.GetMissedUnviewedCallNumber(lineId);
        }

        /// <summary>
        /// The count is passed to the view unchanged.
        /// </summary>
        public string[] GetRecentLog(int count)
        {
            return m_historyLogView.GetRecentLog(count);
        }

        /// <summary>
        /// Passes contact details to the view so existing rows can pick up changed or deleted
        /// contact information.
        /// </summary>
        public void UpdateCallLogInfoBy(string name, string mobile, string office, string home, string other, bool isContactDeleted)
        {
            m_historyLogView.UpdateCallLogInfoBy(name, mobile, office, home, other, isContactDeleted);

        }

        /// <summary>
        /// The view passes (number, name), but OnContactSelected takes (name, number), so the order
        /// is swapped here.
        /// </summary>
        private void GetPhoneNumberEventHandler(string phoneNumber, string contactName)
        {
            if (OnContactSelected != null)
            {
                OnContactSelected(contactName, phoneNumber);
            }
        }
        #endregion peblic Methods

        #region event handler
        /// <summary>
        /// Close does not destroy the form: it raises FormClosing, which hides the window and
        /// notifies the owner.
        /// </summary>
        private void m_closeBtn_Click(object sender, EventArgs e)
        {
            // Closing from the missed tab counts as viewing it, the same as switching to another
            // tab.
            if (m_historyLogView.CurrentMode == PhoneLogMode.MISSED)
            {
                // Only missed calls on lines that are currently checked are marked viewed;
                // filtered-out lines keep their unviewed state.
                m_historyLogView.UpdateAllMissedCallToViewedStatus(GetUnCheckLineList());
                m_missedBadge.Visible = false;
                if (OnMissedCallViewed != null) OnMissedCallViewed(this);
            }
            this.Close();
        }

        private void CallLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling turns a close by the user into a hide, so controls and history stay alive
            // until the owner disposes the form; an application exit or a shutdown closes it.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            // The hide and the OnWindowHide notification run even when the close is not cancelled.
            this.Hide();
            if (OnWindowHide != null) OnWindowHide(this);
        }

        /// <summary>
        /// Wired to the form, panel1 and the title label. It does not check which mouse button was
        /// pressed, so any button starts a drag.
        /// </summary>
        private void CallLogForm_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            // Sent straight to this form's WndProc, so Windows starts the same move loop it uses
            // for a title-bar press.
            Message msg = Message.Create(this.Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
            this.WndProc(ref msg);
        }

        /// <summary>
        /// The starting mode is set to ALL to match the tab panel's designer background image.
        /// </summary>
        private void CallLogForm_Load(object sender, EventArgs e)
        {
            m_historyLogView.ChangeModeTo(PhoneLogMode.ALL);
        }

        /// <summary>
        /// Returns an empty list when every line is checked.
        /// </summary>
        private List<int> GetUnCheckLineList()
        {
            // Ids follow the fixed order 0 LIGNE 1, 1 LIGNE 2, 2 CELL A, 3 CELL B, and callers
            // compare them against each row's line id.
            List<int> list = new List<int>();
            if (!m_line1Check.Checked) list.Add(0);
            if (!m_line2Check.Checked) list.Add(1);
            if (!m_cellACheck.Checked) list.Add(2);
            if (!m_cellBCheck.Checked) list.Add(3);
            
            return list;
        }

        /// <summary>
        /// Runs after any line-filter change. It reapplies the current search text and recounts the
        /// badge, so both follow the new filter.
        /// </summary>
        private void UpdateCallLog()
        {
            // Any earlier empty message or confirmation is cleared first. It is shown again only
            // if the new search finds nothing.
            HideEmptyLogView();
            // Search returns the number of matching rows; zero or less brings up the empty
            // message.
            if (m_historyLogView.Search(m_SearchTB.Text, GetUnCheckLineList()) <= 0) ShowEmptyLogView();
            int missed_count = m_historyLogView.GetMissedUnviewedCallNumber(GetUnCheckLineList());
            m_missedBadge.Text = missed_count.ToString();
            // Unlike AddIncomingLog, this hides the badge when the count is zero.
            m_missedBadge.Visible = (missed_count > 0);
        }

        private void m_line1Check_CheckedChanged(object sender, EventArgs e)
        {
            // The picture box image is updated before the suspend check, so it matches the
            // checkbox even during ChooseLine.
            m_line1CheckBox.Image = (m_line1Check.Checked) ? 
                Resources.CallLogLineChecked : Resources.CallLogLineUnCheck;
            if (isSuspended) return;
            UpdateCallLog();
        }

        /// <summary>
        /// Same pattern as LIGNE 1: the image is kept in step first, then the list is refreshed
        /// unless suspended.
        /// </summary>
        private void m_line2Check_CheckedChanged(object sender, EventArgs e)
        {
            m_line2CheckBox.Image = (m_line2Check.Checked) ?
                Resources.CallLogLineChecked : Resources.CallLogLineUnCheck;
            if (isSuspended) return;
            UpdateCallLog();
        }

        private void m_cellACheck_CheckedChanged(object sender, EventArgs e)
        {
            m_cellACheckBox.Image = (m_cellACheck.Checked) ?
                Resources.CallLogLineChecked : Resources.CallLogLineUnCheck;
            if (isSuspended) return;
            UpdateCallLog();
        }

        private void m_cellBCheck_CheckedChanged(object sender, EventArgs e)
        {
            m_cellBCheckBox.Image = (m_cellBCheck.Checked) ?
                Resources.CallLogLineChecked : Resources.CallLogLineUnCheck;
            if (isSuspended) return;
            UpdateCallLog();
        }

        private void m_line1CheckBox_Click(object sender, EventArgs e)
        {
            // Toggling the hidden checkbox raises its CheckedChanged, which updates the image and
            // the list.
            m_line1Check.Checked = !m_line1Check.Checked;
        }

        /// <summary>
        /// Same as m_line1CheckBox_Click, but for LIGNE 2.
        /// </summary>
        private void m_line2CheckBox_Click(object sender, EventArgs e)
        {
            m_line2Check.Checked = !m_line2Check.Checked;
        }

        private void m_cellACheckBox_Click(object sender, EventArgs e)
        {
            m_cellACheck.Checked = !m_cellACheck.Checked;
        }

        private void m_cellBCheckBox_Click(object sender, EventArgs e)
        {
            m_cellBCheck.Checked = !m_cellBCheck.Checked;
        }

        /// <summary>
        /// Despite the name, this button only opens the clear-history confirmation.
        /// </summary>
        private void m_BtnImport_Click(object sender, EventArgs e)
        {
            ShowConfirmation();
        }
        
        private void m_SearchTB_TextChanged(object sender, EventArgs e)
        {
            // Turning the timer off and on restarts the 350 ms interval. The search then runs only
            // after typing pauses for that long.
            m_searchTimer.Enabled = false;
            m_searchTimer.Enabled = true;
            // Any empty message is hidden while typing and reappears only if the delayed search
            // finds nothing.
            HideEmptyLogView();
            // The clear button is visible exactly when the box has text.
            m_clearSearchBtn.Visible = !string.IsNullOrEmpty(m_SearchTB.Text);
        }
        
        /// <summary>
        /// Also called directly by every tab handler to apply the search at once.
        /// </summary>
        private void m_searchTimer_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot. Without disabling it, the search would repeat every 350 ms.
            m_searchTimer.Enabled = false;
            // Unlike UpdateCallLog, this only searches and leaves the missed badge untouched.
            if (m_historyLogView.Search(m_SearchTB.Text, GetUnCheckLineList()) <= 0) ShowEmptyLogView();
        }
        
        private void m_clearSearchBtn_Click(object sender, EventArgs e)
        {
            // Setting the text raises TextChanged, which hides this button and schedules a fresh
            // search.
            m_SearchTB.Text = string.Empty;
        }
        /// <summary>
        /// The tabs come back through HideEmptyLogView before the row count is checked.
        /// </summary>
        private void m_cancelBtn_Click(object sender, EventArgs e)
        {
            HideEmptyLogView();
            // Cancelling brings back the empty message if the log has no rows.
            if (m_historyLogView.Items.Count <= 0) ShowEmptyLogView();            
        }

        /// <summary>
        /// Clears every row, hides the badge, and notifies the owner as it would when missed calls
        /// are viewed.
        /// </summary>
        private void m_yesBtn_Click(object sender, EventArgs e)
        {
            m_historyLogView.ClearAllLogHistory();
            m_missedBadge.Visible = false;
            if (OnMissedCallViewed != null) OnMissedCallViewed(this);
        }

        /// <summary>
        /// Every tab handler calls this before ColorBtn, so exactly one tab label is highlighted at
        /// a time.
        /// </summary>
        private void GrayAllBtn()
        {
            m_allTabBtn.ForeColor = Color.Gray;
            m_inTabBtn.ForeColor = Color.Gray;
            m_outTabBtn.ForeColor = Color.Gray;
            m_missedTabBtn.ForeColor = Color.Gray;
        }

        private void ColorBtn(Label l)
        {
            // The highlight colour, RGB 23, 131, 185, is the only non-gray tab text colour.
            l.ForeColor = Color.FromArgb(23, 131, 185);
        }
        
        private void m_allTabBtn_Click(object sender, EventArgs e)
        {
            // This must run before ChangeModeTo because it checks the mode being left. Leaving the
            // missed tab marks missed calls on checked lines as viewed and tells the owner.
            if (m_historyLogView.CurrentMode == PhoneLogMode.MISSED)
            {
                m_historyLogView.UpdateAllMissedCallToViewedStatus(GetUnCheckLineList());
                m_missedBadge.Visible = false;
                if (OnMissedCallViewed != null) OnMissedCallViewed(this);
            }            
            GrayAllBtn();
            ColorBtn(m_allTabBtn);
            // Each tab has its own panel background image, which shows which tab is selected.
            m_tabPanel.BackgroundImage = Resources.CallLogAllBG;
            

            m_historyLogView.ChangeModeTo(PhoneLogMode.ALL);
            // Changing mode does not reapply the search text, so the search is run at once instead
            // of waiting for the timer.
            if (!string.IsNullOrEmpty(m_SearchTB.Text))
            {
                m_searchTimer_Tick(m_searchTimer, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as m_allTabBtn_Click: leave the missed state first, then highlight the tab,
        /// switch to IN and reapply the search.
        /// </summary>
        private void m_inTabBtn_Click(object sender, EventArgs e)
        {
            if (m_historyLogView.CurrentMode == PhoneLogMode.MISSED)
            {
                m_historyLogView.UpdateAllMissedCallToViewedStatus(GetUnCheckLineList());
                m_missedBadge.Visible = false;
                if (OnMissedCallViewed != null) OnMissedCallViewed(this);
            }            
            GrayAllBtn();
            ColorBtn(m_inTabBtn);
            m_tabPanel.BackgroundImage = Resources.CallLogInBG;

            m_historyLogView.ChangeModeTo(PhoneLogMode.IN);
            if (!string.IsNullOrEmpty(m_SearchTB.Text))
                m_searchTimer_Tick(m_searchTimer, EventArgs.Empty);

        }

        /// <summary>
        /// Same flow as the other tabs, switching the view to OUT.
        /// </summary>
        private void m_outTabBtn_Click(object sender, EventArgs e)
        {
            if (m_historyLogView.CurrentMode == PhoneLogMode.MISSED)
            {
                m_historyLogView.UpdateAllMissedCallToViewedStatus(GetUnCheckLineList());
                m_missedBadge.Visible = false;
                if (OnMissedCallViewed != null) OnMissedCallViewed(this);
            }            
            GrayAllBtn();
            ColorBtn(m_outTabBtn);
            m_tabPanel.BackgroundImage = Resources.CallLogOutBG;
            m_historyLogView.ChangeModeTo(PhoneLogMode.OUT);
            if (!string.IsNullOrEmpty(m_SearchTB.Text)) 
                m_searchTimer_Tick(m_searchTimer, EventArgs.Empty);
        }

        /// <summary>
        /// Opening the missed tab does not mark anything as viewed. Only leaving it or closing the
        /// window does.
        /// </summary>
        private void m_missedTabBtn_Click(object sender, EventArgs e)
        {
            // Also reached from a badge click and from ChooseLine. Clicking it while already on
            // the missed tab just reapplies the mode.
            GrayAllBtn();
            ColorBtn(m_missedTabBtn);
            m_tabPanel.BackgroundImage = Resources.CallLogMissedBG;
            m_historyLogView.ChangeModeTo(PhoneLogMode.MISSED);
            // A non-empty search is reapplied at once, because ChangeModeTo does not keep the
            // search text.
            if (!string.IsNullOrEmpty(m_SearchTB.Text)) m_searchTimer_Tick(m_searchTimer, EventArgs.Empty);

        }
        #endregion
    }
}
