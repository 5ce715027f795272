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
        private System.Windows.Forms.Button m_voiceBtn;
        private System.Windows.Forms.Panel m_softphonePanel;
        private System.Windows.Forms.Button m_spAnswerBtn;
        private System.Windows.Forms.Button m_spHoldBtn;
        private System.Windows.Forms.Button m_spResumeBtn;
        private System.Windows.Forms.Button m_spCallBtn;
        private System.Windows.Forms.Button m_spDeclineBtn;
        private System.Windows.Forms.Button m_spEndBtn;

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
            this.m_voiceBtn = new System.Windows.Forms.Button();
            this.m_softphonePanel = new System.Windows.Forms.Panel();
            this.m_spAnswerBtn = new System.Windows.Forms.Button();
            this.m_spHoldBtn = new System.Windows.Forms.Button();
            this.m_spResumeBtn = new System.Windows.Forms.Button();
            this.m_spCallBtn = new System.Windows.Forms.Button();
            this.m_spDeclineBtn = new System.Windows.Forms.Button();
            this.m_spEndBtn = new System.Windows.Forms.Button();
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
            // m_voiceBtn
            // 
            this.m_voiceBtn.Location = new System.Drawing.Point(10, 352);
            this.m_voiceBtn.Name = "m_voiceBtn";
            this.m_voiceBtn.Size = new System.Drawing.Size(395, 28);
            this.m_voiceBtn.Text = "COMMANDE VOCALE";
            this.m_voiceBtn.Click += new System.EventHandler(this.m_voiceBtn_Click);
            // 
            // m_softphonePanel
            // 
            this.m_softphonePanel.Location = new System.Drawing.Point(10, 222);
            this.m_softphonePanel.Name = "m_softphonePanel";
            this.m_softphonePanel.Size = new System.Drawing.Size(395, 90);
            // 
            // m_spAnswerBtn
            // 
            this.m_spAnswerBtn.Location = new System.Drawing.Point(10, 318);
            this.m_spAnswerBtn.Name = "m_spAnswerBtn";
            this.m_spAnswerBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spAnswerBtn.Visible = false;
            this.m_spAnswerBtn.Click += new System.EventHandler(this.m_spAnswerBtn_Click);
            // 
            // m_spHoldBtn
            // 
            this.m_spHoldBtn.Location = new System.Drawing.Point(10, 318);
            this.m_spHoldBtn.Name = "m_spHoldBtn";
            this.m_spHoldBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spHoldBtn.Visible = false;
            this.m_spHoldBtn.Click += new System.EventHandler(this.m_spHoldBtn_Click);
            // 
            // m_spResumeBtn
            // 
            this.m_spResumeBtn.Location = new System.Drawing.Point(10, 318);
            this.m_spResumeBtn.Name = "m_spResumeBtn";
            this.m_spResumeBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spResumeBtn.Visible = false;
            this.m_spResumeBtn.Click += new System.EventHandler(this.m_spResumeBtn_Click);
            // 
            // m_spCallBtn
            // 
            this.m_spCallBtn.Location = new System.Drawing.Point(10, 318);
            this.m_spCallBtn.Name = "m_spCallBtn";
            this.m_spCallBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spCallBtn.Visible = false;
            this.m_spCallBtn.Click += new System.EventHandler(this.m_spCallBtn_Click);
            // 
            // m_spDeclineBtn
            // 
            this.m_spDeclineBtn.Location = new System.Drawing.Point(210, 318);
            this.m_spDeclineBtn.Name = "m_spDeclineBtn";
            this.m_spDeclineBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spDeclineBtn.Visible = false;
            this.m_spDeclineBtn.Click += new System.EventHandler(this.m_spDropBtn_Click);
            // 
            // m_spEndBtn
            // 
            this.m_spEndBtn.Location = new System.Drawing.Point(210, 318);
            this.m_spEndBtn.Name = "m_spEndBtn";
            this.m_spEndBtn.Size = new System.Drawing.Size(195, 28);
            this.m_spEndBtn.Visible = false;
            this.m_spEndBtn.Click += new System.EventHandler(this.m_spDropBtn_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 386);
            this.Controls.Add(this.m_statusLabel);
            this.Controls.Add(this.m_lineCombo);
            this.Controls.Add(this.m_numberBox);
            this.Controls.Add(this.m_callBtn);
            this.Controls.Add(this.m_answerBtn);
            this.Controls.Add(this.m_endBtn);
            this.Controls.Add(this.m_holdBtn);
            this.Controls.Add(this.m_phoneBookBtn);
            this.Controls.Add(this.m_callLogBtn);
            this.Controls.Add(this.m_voiceBtn);
            this.Controls.Add(this.m_softphonePanel);
            this.Controls.Add(this.m_spAnswerBtn);
            this.Controls.Add(this.m_spHoldBtn);
            this.Controls.Add(this.m_spResumeBtn);
            this.Controls.Add(this.m_spCallBtn);
            this.Controls.Add(this.m_spDeclineBtn);
            this.Controls.Add(this.m_spEndBtn);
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
