namespace BranoRo
{
    partial class PhoneBookForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_closeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_minizeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_title = new System.Windows.Forms.Label();
            this.m_BtnAdd = new VelvoNix.ButtonCtrl.VButton();
            this.m_BtnImport = new VelvoNix.ButtonCtrl.VButton();
            this.m_SearchTB = new System.Windows.Forms.TextBox();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_clearSearchBtn = new VelvoNix.ButtonCtrl.VButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_phoneBook = new VelvoNix.PhoneBook();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            this.m_closeBtn.Location = new System.Drawing.Point(312, 12);
            this.m_closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_closeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.ClsBtnOn;
            this.m_closeBtn.Name = "m_closeBtn";
            this.m_closeBtn.Size = new System.Drawing.Size(14, 14);
            this.m_closeBtn.TabIndex = 42;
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
            this.m_minizeBtn.Location = new System.Drawing.Point(288, 15);
            this.m_minizeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_minizeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.MinimizeOn;
            this.m_minizeBtn.Name = "m_minizeBtn";
            this.m_minizeBtn.Size = new System.Drawing.Size(13, 10);
            this.m_minizeBtn.TabIndex = 41;
            this.m_minizeBtn.Tag = "0";
            this.m_minizeBtn.UseVisualStyleBackColor = false;
            this.m_minizeBtn.Visible = false;
            this.m_minizeBtn.Click += new System.EventHandler(this.m_minizeBtn_Click);
            // 
            // m_title
            // 
            this.m_title.AutoSize = true;
            this.m_title.BackColor = System.Drawing.Color.Transparent;
            this.m_title.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_title.ForeColor = System.Drawing.Color.White;
            this.m_title.Location = new System.Drawing.Point(101, 7);
            this.m_title.Name = "m_title";
            this.m_title.Size = new System.Drawing.Size(134, 22);
            this.m_title.TabIndex = 43;
            this.m_title.Text = "RÉPERTOIRE";
            this.m_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PhoneBookForm_MouseDown);
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnAdd.BackgroundImage = global::BranoRo.Properties.Resources.PhoneBookImptBtnOff;
            this.m_BtnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_BtnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_BtnAdd.FlatAppearance.BorderSize = 0;
            this.m_BtnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_BtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnAdd.ForeColor = System.Drawing.Color.White;
            this.m_BtnAdd.Location = new System.Drawing.Point(77, 42);
            this.m_BtnAdd.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnAdd.MouseHoverImage = global::BranoRo.Properties.Resources.PhoneBookImptBtnOn;
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(68, 27);
            this.m_BtnAdd.TabIndex = 44;
            this.m_BtnAdd.Tag = "1";
            this.m_BtnAdd.Text = "AJOUTER";
            this.m_BtnAdd.UseVisualStyleBackColor = false;
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_BtnImport
            // 
            this.m_BtnImport.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.BackgroundImage = global::BranoRo.Properties.Resources.PhoneBookImptBtnOff;
            this.m_BtnImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_BtnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnImport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_BtnImport.FlatAppearance.BorderSize = 0;
            this.m_BtnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_BtnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnImport.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnImport.ForeColor = System.Drawing.Color.White;
            this.m_BtnImport.Location = new System.Drawing.Point(5, 42);
            this.m_BtnImport.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnImport.MouseHoverImage = global::BranoRo.Properties.Resources.PhoneBookImptBtnOn;
            this.m_BtnImport.Name = "m_BtnImport";
            this.m_BtnImport.Size = new System.Drawing.Size(70, 27);
            this.m_BtnImport.TabIndex = 45;
            this.m_BtnImport.Tag = "1";
            this.m_BtnImport.Text = "IMPORTER";
            this.m_BtnImport.UseVisualStyleBackColor = false;
            this.m_BtnImport.Click += new System.EventHandler(this.m_BtnImport_Click);
            // 
            // m_SearchTB
            // 
            this.m_SearchTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_SearchTB.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SearchTB.Location = new System.Drawing.Point(29, 5);
            this.m_SearchTB.MaxLength = 32;
            this.m_SearchTB.Name = "m_SearchTB";
            this.m_SearchTB.Size = new System.Drawing.Size(129, 18);
            this.m_SearchTB.TabIndex = 50;
            this.m_SearchTB.Tag = "1";
            this.m_SearchTB.TextChanged += new System.EventHandler(this.m_SearchTB_TextChanged);
            this.m_SearchTB.Enter += new System.EventHandler(this.m_SearchTB_Enter);
            // 
            // m_searchTimer
            // 
            this.m_searchTimer.Interval = 350;
            this.m_searchTimer.Tick += new System.EventHandler(this.m_searchTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::BranoRo.Properties.Resources.SearchBG;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Controls.Add(this.m_clearSearchBtn);
            this.panel1.Controls.Add(this.m_SearchTB);
            this.panel1.Location = new System.Drawing.Point(147, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(181, 28);
            this.panel1.TabIndex = 54;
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
            this.m_clearSearchBtn.Location = new System.Drawing.Point(161, 7);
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::BranoRo.Properties.Resources.PhoneBookFrmBG;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.m_phoneBook);
            this.panel2.Controls.Add(this.m_BtnImport);
            this.panel2.Controls.Add(this.m_BtnAdd);
            this.panel2.Controls.Add(this.m_title);
            this.panel2.Controls.Add(this.m_closeBtn);
            this.panel2.Controls.Add(this.m_minizeBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(335, 600);
            this.panel2.TabIndex = 55;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PhoneBookForm_MouseDown);
            // 
            // m_phoneBook
            // 
            this.m_phoneBook.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_phoneBook.Location = new System.Drawing.Point(6, 76);
            this.m_phoneBook.Name = "m_phoneBook";
            this.m_phoneBook.Size = new System.Drawing.Size(323, 513);
            this.m_phoneBook.TabIndex = 53;
            // 
            // PhoneBookForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(335, 600);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhoneBookForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Load += new System.EventHandler(this.PhoneBookForm_Load);
            this.Activated += new System.EventHandler(this.PhoneBookForm_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PhoneBookForm_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhoneBookForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VelvoNix.ButtonCtrl.VButton m_closeBtn;
        private VelvoNix.ButtonCtrl.VButton m_minizeBtn;
        private System.Windows.Forms.Label m_title;
        private VelvoNix.ButtonCtrl.VButton m_BtnAdd;
        private VelvoNix.ButtonCtrl.VButton m_BtnImport;
        private System.Windows.Forms.TextBox m_SearchTB;
        private System.Windows.Forms.Timer m_searchTimer;
        private VelvoNix.PhoneBook m_phoneBook;
        private System.Windows.Forms.Panel panel1;
        private VelvoNix.ButtonCtrl.VButton m_clearSearchBtn;
        private System.Windows.Forms.Panel panel2;
        
    }
}
