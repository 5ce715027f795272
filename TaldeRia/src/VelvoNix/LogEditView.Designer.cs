using VelvoNix.ButtonCtrl;
namespace VelvoNix
{
    partial class LogEditView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_nameLabel;
        private System.Windows.Forms.Label m_newFlagLabel;
        private System.Windows.Forms.Label m_numberLabel;
        private System.Windows.Forms.Label m_dateLabel;
        private PhoneBookPanel m_bookPanel;
        private VButton m_deleteBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_newFlagLabel = new System.Windows.Forms.Label();
            this.m_numberLabel = new System.Windows.Forms.Label();
            this.m_dateLabel = new System.Windows.Forms.Label();
            this.m_bookPanel = new VelvoNix.PhoneBookPanel();
            this.m_deleteBtn = new VelvoNix.ButtonCtrl.VButton();
            this.SuspendLayout();
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AutoEllipsis = true;
            this.m_nameLabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_nameLabel.Location = new System.Drawing.Point(10, 6);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Size = new System.Drawing.Size(300, 24);
            this.m_nameLabel.TabIndex = 0;
            // 
            // m_newFlagLabel
            // 
            this.m_newFlagLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_newFlagLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(0)))), ((int)(((byte)(60)))));
            this.m_newFlagLabel.Location = new System.Drawing.Point(316, 8);
            this.m_newFlagLabel.Name = "m_newFlagLabel";
            this.m_newFlagLabel.Size = new System.Drawing.Size(62, 20);
            this.m_newFlagLabel.TabIndex = 1;
            this.m_newFlagLabel.Text = global::BranoRo.Properties.Resources.NewFlag;
            this.m_newFlagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_numberLabel
            // 
            this.m_numberLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numberLabel.Location = new System.Drawing.Point(10, 32);
            this.m_numberLabel.Name = "m_numberLabel";
            this.m_numberLabel.Size = new System.Drawing.Size(190, 20);
            this.m_numberLabel.TabIndex = 2;
            // 
            // m_dateLabel
            // 
            this.m_dateLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dateLabel.Location = new System.Drawing.Point(200, 32);
            this.m_dateLabel.Name = "m_dateLabel";
            this.m_dateLabel.Size = new System.Drawing.Size(178, 20);
            this.m_dateLabel.TabIndex = 3;
            this.m_dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_bookPanel
            // 
            this.m_bookPanel.Location = new System.Drawing.Point(38, 56);
            this.m_bookPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_bookPanel.Name = "m_bookPanel";
            this.m_bookPanel.Size = new System.Drawing.Size(315, 490);
            this.m_bookPanel.TabIndex = 4;
            // 
            // m_deleteBtn
            // 
            this.m_deleteBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_deleteBtn.BackgroundImage = global::BranoRo.Properties.Resources.CallogDeleteBG;
            this.m_deleteBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_deleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_deleteBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_deleteBtn.FlatAppearance.BorderSize = 0;
            this.m_deleteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_deleteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_deleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_deleteBtn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_deleteBtn.ForeColor = System.Drawing.Color.White;
            this.m_deleteBtn.Location = new System.Drawing.Point(51, 496);
            this.m_deleteBtn.Margin = new System.Windows.Forms.Padding(0);
            this.m_deleteBtn.MouseHoverImage = global::BranoRo.Properties.Resources.CallogDeleteBG;
            this.m_deleteBtn.Name = "m_deleteBtn";
            this.m_deleteBtn.Size = new System.Drawing.Size(80, 36);
            this.m_deleteBtn.TabIndex = 5;
            this.m_deleteBtn.Text = global::BranoRo.Properties.Resources.BookPanelDeleteBtn;
            this.m_deleteBtn.UseCompatibleTextRendering = true;
            this.m_deleteBtn.UseVisualStyleBackColor = false;
            this.m_deleteBtn.Click += new System.EventHandler(this.m_deleteBtn_Click);
            // 
            // LogEditView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_deleteBtn);
            this.Controls.Add(this.m_bookPanel);
            this.Controls.Add(this.m_dateLabel);
            this.Controls.Add(this.m_numberLabel);
            this.Controls.Add(this.m_newFlagLabel);
            this.Controls.Add(this.m_nameLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LogEditView";
            this.Size = new System.Drawing.Size(398, 548);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
