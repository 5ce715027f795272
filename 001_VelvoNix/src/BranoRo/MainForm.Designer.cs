namespace BranoRo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_statusLabel;
        private System.Windows.Forms.ComboBox m_lineCombo;
        private System.Windows.Forms.TextBox m_numberBox;
        private System.Windows.Forms.Button m_callBtn;
        private System.Windows.Forms.Button m_answerBtn;
        private System.Windows.Forms.Button m_endBtn;
        private System.Windows.Forms.Button m_holdBtn;
        private System.Windows.Forms.Button m_phoneBookBtn;
        private System.Windows.Forms.Button m_callLogBtn;
        private System.Windows.Forms.Panel m_softphonePanel;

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
            this.m_statusLabel = new System.Windows.Forms.Label();
            this.m_lineCombo = new System.Windows.Forms.ComboBox();
            this.m_numberBox = new System.Windows.Forms.TextBox();
            this.m_callBtn = new System.Windows.Forms.Button();
            this.m_answerBtn = new System.Windows.Forms.Button();
            this.m_endBtn = new System.Windows.Forms.Button();
            this.m_holdBtn = new System.Windows.Forms.Button();
            this.m_phoneBookBtn = new System.Windows.Forms.Button();
            this.m_callLogBtn = new System.Windows.Forms.Button();
            this.m_softphonePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Location = new System.Drawing.Point(10, 10);
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new System.Drawing.Size(395, 20);
            // 
            // m_lineCombo
            // 
            this.m_lineCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_lineCombo.Location = new System.Drawing.Point(10, 32);
            this.m_lineCombo.Name = "m_lineCombo";
            this.m_lineCombo.Size = new System.Drawing.Size(120, 21);
            this.m_lineCombo.SelectedIndexChanged += new System.EventHandler(this.m_lineCombo_SelectedIndexChanged);
            // 
            // m_numberBox
            // 
            this.m_numberBox.Location = new System.Drawing.Point(140, 32);
            this.m_numberBox.Name = "m_numberBox";
            this.m_numberBox.Size = new System.Drawing.Size(265, 20);
            this.m_numberBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_numberBox_KeyPress);
            // 
            // m_callBtn
            // 
            this.m_callBtn.Location = new System.Drawing.Point(10, 152);
            this.m_callBtn.Name = "m_callBtn";
            this.m_callBtn.Size = new System.Drawing.Size(95, 28);
            this.m_callBtn.Click += new System.EventHandler(this.m_callBtn_Click);
            // 
            // m_answerBtn
            // 
            this.m_answerBtn.Location = new System.Drawing.Point(110, 152);
            this.m_answerBtn.Name = "m_answerBtn";
            this.m_answerBtn.Size = new System.Drawing.Size(95, 28);
            this.m_answerBtn.Click += new System.EventHandler(this.m_answerBtn_Click);
            // 
            // m_endBtn
            // 
            this.m_endBtn.Location = new System.Drawing.Point(210, 152);
            this.m_endBtn.Name = "m_endBtn";
            this.m_endBtn.Size = new System.Drawing.Size(95, 28);
            this.m_endBtn.Click += new System.EventHandler(this.m_endBtn_Click);
            // 
            // m_holdBtn
            // 
            this.m_holdBtn.Location = new System.Drawing.Point(310, 152);
            this.m_holdBtn.Name = "m_holdBtn";
            this.m_holdBtn.Size = new System.Drawing.Size(95, 28);
            this.m_holdBtn.Click += new System.EventHandler(this.m_holdBtn_Click);
            // 
            // m_phoneBookBtn
            // 
            this.m_phoneBookBtn.Image = global::BranoRo.Properties.Resources.PhoneBookBtnOff;
            this.m_phoneBookBtn.Location = new System.Drawing.Point(10, 186);
            this.m_phoneBookBtn.Name = "m_phoneBookBtn";
            this.m_phoneBookBtn.Size = new System.Drawing.Size(195, 28);
            this.m_phoneBookBtn.Text = "RÉPERTOIRE";
            this.m_phoneBookBtn.Click += new System.EventHandler(this.m_phoneBookBtn_Click);
            // 
            // m_callLogBtn
            // 
            this.m_callLogBtn.Image = global::BranoRo.Properties.Resources.CalllogBtnOff;
            this.m_callLogBtn.Location = new System.Drawing.Point(210, 186);
            this.m_callLogBtn.Name = "m_callLogBtn";
            this.m_callLogBtn.Size = new System.Drawing.Size(195, 28);
            this.m_callLogBtn.Text = "JOURNAL";
            this.m_callLogBtn.Click += new System.EventHandler(this.m_callLogBtn_Click);
            // 
            // m_softphonePanel
            // 
            this.m_softphonePanel.Location = new System.Drawing.Point(10, 222);
            this.m_softphonePanel.Name = "m_softphonePanel";
            this.m_softphonePanel.Size = new System.Drawing.Size(395, 200);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 432);
            this.Controls.Add(this.m_statusLabel);
            this.Controls.Add(this.m_lineCombo);
            this.Controls.Add(this.m_numberBox);
            this.Controls.Add(this.m_callBtn);
            this.Controls.Add(this.m_answerBtn);
            this.Controls.Add(this.m_endBtn);
            this.Controls.Add(this.m_holdBtn);
            this.Controls.Add(this.m_phoneBookBtn);
            this.Controls.Add(this.m_callLogBtn);
            this.Controls.Add(this.m_softphonePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
