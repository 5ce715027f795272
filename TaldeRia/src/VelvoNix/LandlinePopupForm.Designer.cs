using VelvoNix.ButtonCtrl;
namespace VelvoNix
{
    partial class LandlinePopupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_titleLabel;
        private System.Windows.Forms.Timer m_autoCloseTimer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label m_lineLabel;
        private System.Windows.Forms.Label m_messageBoard;

        private VButton m_flashBtn;
        private VButton m_TakeBtn;
        private VButton m_closeBtn;
        private VButton m_dropBtn;
        private VButton m_muteBtn;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_autoCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_messageBoard = new System.Windows.Forms.Label();
            this.m_lineLabel = new System.Windows.Forms.Label();
            this.m_dropBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_closeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_TakeBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_flashBtn = new VelvoNix.ButtonCtrl.VButton();
            this.m_muteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.AutoSize = true;
            this.m_titleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_titleLabel.ForeColor = System.Drawing.Color.White;
            this.m_titleLabel.Location = new System.Drawing.Point(7, 13);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Size = new System.Drawing.Size(137, 19);
            this.m_titleLabel.TabIndex = 0;
            this.m_titleLabel.Text = "Appel entrant";
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_autoCloseTimer
            // 
            this.m_autoCloseTimer.Interval = 15000;
            this.m_autoCloseTimer.Tick += new System.EventHandler(this.m_autoCloseTimer_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::BranoRo.Properties.Resources.VR_Message_Form_BG1;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.Controls.Add(this.m_muteBtn);
            this.panel2.Controls.Add(this.m_dropBtn);
            this.panel2.Controls.Add(this.m_closeBtn);
            this.panel2.Controls.Add(this.m_messageBoard);
            this.panel2.Controls.Add(this.m_titleLabel);
            this.panel2.Controls.Add(this.m_lineLabel);
            this.panel2.Controls.Add(this.m_TakeBtn);
            this.panel2.Controls.Add(this.m_flashBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 132);
            this.panel2.TabIndex = 7;
            // 
            // m_messageBoard
            // 
            this.m_messageBoard.BackColor = System.Drawing.Color.White;
            this.m_messageBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_messageBoard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_messageBoard.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_messageBoard.ForeColor = System.Drawing.Color.Black;
            this.m_messageBoard.Location = new System.Drawing.Point(10, 47);
            this.m_messageBoard.Margin = new System.Windows.Forms.Padding(0);
            this.m_messageBoard.Name = "m_messageBoard";
            this.m_messageBoard.Size = new System.Drawing.Size(185, 72);
            this.m_messageBoard.TabIndex = 9;
            this.m_messageBoard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_messageBoard.UseCompatibleTextRendering = true;
            // 
            // m_lineLabel
            // 
            this.m_lineLabel.AutoSize = true;
            this.m_lineLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lineLabel.ForeColor = System.Drawing.Color.White;
            this.m_lineLabel.Location = new System.Drawing.Point(143, 13);
            this.m_lineLabel.Name = "m_lineLabel";
            this.m_lineLabel.Size = new System.Drawing.Size(69, 19);
            this.m_lineLabel.TabIndex = 8;
            this.m_lineLabel.Text = "(LIGNE 1)";
            this.m_lineLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_dropBtn
            // 
            this.m_dropBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_dropBtn.BackgroundImage = global::BranoRo.Properties.Resources.DropPhone;
            this.m_dropBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_dropBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_dropBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_dropBtn.FlatAppearance.BorderSize = 0;
            this.m_dropBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_dropBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_dropBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_dropBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dropBtn.ForeColor = System.Drawing.Color.White;
            this.m_dropBtn.Location = new System.Drawing.Point(200, 98);
            this.m_dropBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_dropBtn.MouseHoverImage = global::BranoRo.Properties.Resources.DropPhone;
            this.m_dropBtn.Name = "m_dropBtn";
            this.m_dropBtn.Size = new System.Drawing.Size(42, 20);
            this.m_dropBtn.TabIndex = 44;
            this.m_dropBtn.Tag = "0";
            this.m_dropBtn.UseVisualStyleBackColor = false;
            this.m_dropBtn.Click += new System.EventHandler(this.m_dropBtn_Click);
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
            this.m_closeBtn.Location = new System.Drawing.Point(226, 13);
            this.m_closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_closeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.ClsBtnOn;
            this.m_closeBtn.Name = "m_closeBtn";
            this.m_closeBtn.Size = new System.Drawing.Size(14, 14);
            this.m_closeBtn.TabIndex = 43;
            this.m_closeBtn.Tag = "0";
            this.m_closeBtn.UseVisualStyleBackColor = false;
            this.m_closeBtn.Click += new System.EventHandler(this.m_closeBtn_Click);
            // 
            // m_TakeBtn
            // 
            this.m_TakeBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_TakeBtn.BackgroundImage = global::BranoRo.Properties.Resources.PickUpPhone;
            this.m_TakeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_TakeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_TakeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_TakeBtn.FlatAppearance.BorderSize = 0;
            this.m_TakeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_TakeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_TakeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_TakeBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TakeBtn.ForeColor = System.Drawing.Color.White;
            this.m_TakeBtn.Location = new System.Drawing.Point(200, 46);
            this.m_TakeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_TakeBtn.MouseHoverImage = global::BranoRo.Properties.Resources.PickUpPhone;
            this.m_TakeBtn.Name = "m_TakeBtn";
            this.m_TakeBtn.Size = new System.Drawing.Size(42, 20);
            this.m_TakeBtn.TabIndex = 34;
            this.m_TakeBtn.Tag = "0";
            this.m_TakeBtn.UseVisualStyleBackColor = false;
            this.m_TakeBtn.Click += new System.EventHandler(this.m_TakeBtn_Click);
            // 
            // m_flashBtn
            // 
            this.m_flashBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.BackgroundImage = global::BranoRo.Properties.Resources.FlashBG;
            this.m_flashBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_flashBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_flashBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_flashBtn.FlatAppearance.BorderSize = 0;
            this.m_flashBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_flashBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_flashBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_flashBtn.ForeColor = System.Drawing.Color.White;
            this.m_flashBtn.Location = new System.Drawing.Point(200, 72);
            this.m_flashBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_flashBtn.MouseHoverImage = global::BranoRo.Properties.Resources.FlashBG;
            this.m_flashBtn.Name = "m_flashBtn";
            this.m_flashBtn.Size = new System.Drawing.Size(42, 20);
            this.m_flashBtn.TabIndex = 35;
            this.m_flashBtn.Tag = "0";
            this.m_flashBtn.UseVisualStyleBackColor = false;
            this.m_flashBtn.Click += new System.EventHandler(this.m_flashBtn_Click);
            // 
            // m_muteBtn
            // 
            this.m_muteBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.BackgroundImage = global::BranoRo.Properties.Resources.SilentBG;
            this.m_muteBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_muteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_muteBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_muteBtn.FlatAppearance.BorderSize = 0;
            this.m_muteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_muteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_muteBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_muteBtn.ForeColor = System.Drawing.Color.White;
            this.m_muteBtn.Location = new System.Drawing.Point(200, 72);
            this.m_muteBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_muteBtn.MouseHoverImage = global::BranoRo.Properties.Resources.SilentBG;
            this.m_muteBtn.Name = "m_muteBtn";
            this.m_muteBtn.Size = new System.Drawing.Size(42, 20);
            this.m_muteBtn.TabIndex = 45;
            this.m_muteBtn.Tag = "0";
            this.m_muteBtn.UseVisualStyleBackColor = false;
            this.m_muteBtn.Click += new System.EventHandler(this.m_muteBtn_Click);
            // 
            // LandlinePopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(250, 132);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LandlinePopupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LandlinePopupForm_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
