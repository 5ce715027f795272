using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelvoNix.ButtonCtrl;
using BranoRo.Properties;

namespace VelvoNix
{
  public partial class VRMessageForm
  {

        private IContainer components;

        private Label m_initialMessage;
        private PhoneBookView m_phoneBookView;
        private Panel m_instructionPanel;
        private Panel m_selectionPanel;
        private Label m_messageLabel;
        private Label m_instructionLabel;
        private Label m_phoneCallingMessage;
        private Label m_helpInfoLabel;
        private VButton m_cancelDialing;
        private Label label1;
        private Panel m_listTop;
        private Panel m_listBot;
        private Label label2;
        private VButton m_closeBtn;

      #region Windows Form Fields
        private VButton vButton1;
        #endregion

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
            m_initialMessage = new Label();
            m_instructionPanel = new Panel();
            label1 = new Label();
            m_helpInfoLabel = new Label();
            m_phoneCallingMessage = new Label();
            m_selectionPanel = new Panel();
            m_messageLabel = new Label();
            m_instructionLabel = new Label();
            m_listTop = new Panel();
            label2 = new Label();
            m_listBot = new Panel();
            m_phoneBookView = new PhoneBookView();
            vButton1 = new VButton();
            m_closeBtn = new VButton();
            m_cancelDialing = new VButton();
            m_instructionPanel.SuspendLayout();
            m_selectionPanel.SuspendLayout();
            m_listTop.SuspendLayout();
            SuspendLayout();
            // 
            // m_initialMessage
            // 
            m_initialMessage.BackColor = Color.Transparent;
            m_initialMessage.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_initialMessage.Location = new Point(8, 74);
            m_initialMessage.Name = "m_initialMessage";
            m_initialMessage.Size = new Size(285, 54);
            m_initialMessage.TabIndex = 0;
            m_initialMessage.TextAlign = ContentAlignment.MiddleCenter;
            m_initialMessage.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_instructionPanel
            // 
            m_instructionPanel.BackColor = Color.Transparent;
            m_instructionPanel.BackgroundImage = Resources.VR_Message_Form_BG11;
            m_instructionPanel.BackgroundImageLayout = ImageLayout.None;
            m_instructionPanel.Controls.Add(m_closeBtn);
            m_instructionPanel.Controls.Add(label1);
            m_instructionPanel.Controls.Add(m_cancelDialing);
            m_instructionPanel.Controls.Add(m_helpInfoLabel);
            m_instructionPanel.Controls.Add(m_initialMessage);
            m_instructionPanel.Controls.Add(m_phoneCallingMessage);
            m_instructionPanel.Dock = DockStyle.Top;
            m_instructionPanel.Location = new Point(0, 0);
            m_instructionPanel.Name = "m_instructionPanel";
            m_instructionPanel.Size = new Size(300, 184);
            m_instructionPanel.TabIndex = 2;
            m_instructionPanel.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(6, 6);
            label1.Name = "label1";
            label1.Size = new Size(182, 22);
            label1.TabIndex = 62;
            label1.Text = "Commande vocale";
            label1.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_helpInfoLabel
            // 
            m_helpInfoLabel.AutoSize = true;
            m_helpInfoLabel.BackColor = Color.Transparent;
            m_helpInfoLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_helpInfoLabel.Location = new Point(56, 151);
            m_helpInfoLabel.Name = "m_helpInfoLabel";
            m_helpInfoLabel.Size = new Size(220, 30);
            m_helpInfoLabel.TabIndex = 3;
            m_helpInfoLabel.Text = "Appuyez sur ANNULER en 3 secondes\r\npour arrêter l'appel.";
            m_helpInfoLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_phoneCallingMessage
            // 
            m_phoneCallingMessage.BackColor = Color.Transparent;
            m_phoneCallingMessage.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_phoneCallingMessage.Location = new Point(8, 41);
            m_phoneCallingMessage.Name = "m_phoneCallingMessage";
            m_phoneCallingMessage.Size = new Size(285, 65);
            m_phoneCallingMessage.TabIndex = 2;
            m_phoneCallingMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_selectionPanel
            // 
            m_selectionPanel.BackColor = Color.Transparent;
            m_selectionPanel.BackgroundImage = Resources.VR_Message_Form_BG4;
            m_selectionPanel.BackgroundImageLayout = ImageLayout.None;
            m_selectionPanel.Controls.Add(m_messageLabel);
            m_selectionPanel.Controls.Add(m_phoneBookView);
            m_selectionPanel.Controls.Add(m_instructionLabel);
            m_selectionPanel.Dock = DockStyle.Top;
            m_selectionPanel.Location = new Point(0, 222);
            m_selectionPanel.Name = "m_selectionPanel";
            m_selectionPanel.Size = new Size(300, 450);
            m_selectionPanel.TabIndex = 3;
            m_selectionPanel.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_messageLabel
            // 
            m_messageLabel.AutoSize = true;
            m_messageLabel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_messageLabel.Location = new Point(4, 4);
            m_messageLabel.Margin = new Padding(0);
            m_messageLabel.Name = "m_messageLabel";
            m_messageLabel.Size = new Size(204, 16);
            m_messageLabel.TabIndex = 2;
            m_messageLabel.Text = "There are {0} possible matches";
            m_messageLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_messageLabel.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_instructionLabel
            // 
            m_instructionLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_instructionLabel.Location = new Point(25, 429);
            m_instructionLabel.Margin = new Padding(0);
            m_instructionLabel.Name = "m_instructionLabel";
            m_instructionLabel.Size = new Size(271, 18);
            m_instructionLabel.TabIndex = 3;
            m_instructionLabel.Text = "Double-cliquez sur no désiré pour appeler";
            m_instructionLabel.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_listTop
            // 
            m_listTop.BackColor = Color.Transparent;
            m_listTop.BackgroundImage = Resources.VR_Message_Form_BG2;
            m_listTop.BackgroundImageLayout = ImageLayout.None;
            m_listTop.Controls.Add(vButton1);
            m_listTop.Controls.Add(label2);
            m_listTop.Dock = DockStyle.Top;
            m_listTop.Location = new Point(0, 184);
            m_listTop.Name = "m_listTop";
            m_listTop.Size = new Size(300, 38);
            m_listTop.TabIndex = 4;
            m_listTop.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.Location = new Point(6, 6);
            label2.Name = "label2";
            label2.Size = new Size(182, 22);
            label2.TabIndex = 66;
            label2.Text = "Commande vocale";
            label2.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_listBot
            // 
            m_listBot.BackColor = Color.Transparent;
            m_listBot.BackgroundImage = Resources.VR_Message_Form_BG3;
            m_listBot.BackgroundImageLayout = ImageLayout.None;
            m_listBot.Dock = DockStyle.Top;
            m_listBot.Location = new Point(0, 672);
            m_listBot.Name = "m_listBot";
            m_listBot.Size = new Size(300, 21);
            m_listBot.TabIndex = 5;
            m_listBot.MouseDown += new MouseEventHandler(m_instructionPanel_MouseDown);
            // 
            // m_phoneBookView
            // 
            m_phoneBookView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            m_phoneBookView.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_phoneBookView.FullRowSelect = true;
            m_phoneBookView.HotTracking = true;
            m_phoneBookView.ItemHeight = 30;
            m_phoneBookView.Location = new Point(3, 24);
            m_phoneBookView.Name = "m_phoneBookView";
            m_phoneBookView.Scrollable = false;
            m_phoneBookView.ShowLines = false;
            m_phoneBookView.ShowRootLines = false;
            m_phoneBookView.Size = new Size(294, 403);
            m_phoneBookView.Sorted = true;
            m_phoneBookView.TabIndex = 1;
            m_phoneBookView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(m_phoneBookView_NodeMouseDoubleClick);
            m_phoneBookView.BeforeCollapse += new TreeViewCancelEventHandler(m_phoneBookView_BeforeCollapse);
            // 
            // vButton1
            // 
            vButton1.BackColor = Color.Transparent;
            vButton1.BackgroundImage = Resources.ClsBtnOff;
            vButton1.BackgroundImageLayout = ImageLayout.None;
            vButton1.Cursor = Cursors.Hand;
            vButton1.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            vButton1.FlatAppearance.BorderSize = 0;
            vButton1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            vButton1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            vButton1.FlatStyle = FlatStyle.Flat;
            vButton1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            vButton1.ForeColor = Color.White;
            vButton1.Location = new Point(274, 10);
            vButton1.Margin = new Padding(0);
            vButton1.MouseHoverImage = Resources.ClsBtnOn;
            vButton1.Name = "vButton1";
            vButton1.Size = new Size(14, 14);
            vButton1.TabIndex = 67;
            vButton1.Tag = "0";
            vButton1.UseVisualStyleBackColor = false;
            vButton1.Click += new EventHandler(m_closeBtn_Click);
            // 
            // m_closeBtn
            // 
            m_closeBtn.BackColor = Color.Transparent;
            m_closeBtn.BackgroundImage = Resources.ClsBtnOff;
            m_closeBtn.BackgroundImageLayout = ImageLayout.None;
            m_closeBtn.Cursor = Cursors.Hand;
            m_closeBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            m_closeBtn.FlatAppearance.BorderSize = 0;
            m_closeBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            m_closeBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            m_closeBtn.FlatStyle = FlatStyle.Flat;
            m_closeBtn.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_closeBtn.ForeColor = Color.White;
            m_closeBtn.Location = new Point(274, 10);
            m_closeBtn.Margin = new Padding(0);
            m_closeBtn.MouseHoverImage = Resources.ClsBtnOn;
            m_closeBtn.Name = "m_closeBtn";
            m_closeBtn.Size = new Size(14, 14);
            m_closeBtn.TabIndex = 65;
            m_closeBtn.Tag = "0";
            m_closeBtn.UseVisualStyleBackColor = false;
            m_closeBtn.Click += new EventHandler(m_closeBtn_Click);
            // 
            // m_cancelDialing
            // 
            m_cancelDialing.BackColor = Color.Transparent;
            m_cancelDialing.BackgroundImage = Resources.PhoneBookBtn2Off;
            m_cancelDialing.BackgroundImageLayout = ImageLayout.Stretch;
            m_cancelDialing.Cursor = Cursors.Hand;
            m_cancelDialing.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            m_cancelDialing.FlatAppearance.BorderSize = 0;
            m_cancelDialing.FlatAppearance.MouseDownBackColor = Color.Transparent;
            m_cancelDialing.FlatAppearance.MouseOverBackColor = Color.Transparent;
            m_cancelDialing.FlatStyle = FlatStyle.Flat;
            m_cancelDialing.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_cancelDialing.ForeColor = Color.White;
            m_cancelDialing.Location = new Point(110, 106);
            m_cancelDialing.Margin = new Padding(0);
            m_cancelDialing.MouseHoverImage = Resources.PhoneBookBtn2On;
            m_cancelDialing.Name = "m_cancelDialing";
            m_cancelDialing.Size = new Size(80, 36);
            m_cancelDialing.TabIndex = 61;
            m_cancelDialing.Tag = "12";
            m_cancelDialing.Text = "ANNULER";
            m_cancelDialing.UseVisualStyleBackColor = false;
            m_cancelDialing.Click += new EventHandler(m_cancelDialing_Click);
            // 
            // VRMessageForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(200, 255, 255);
            ClientSize = new Size(300, 697);
            Controls.Add(m_listBot);
            Controls.Add(m_selectionPanel);
            Controls.Add(m_listTop);
            Controls.Add(m_instructionPanel);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "VRMessageForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Commande vocale";
            TopMost = true;
            TransparencyKey = Color.FromArgb(200, 255, 255);
            FormClosing += new FormClosingEventHandler(VRMessageForm_FormClosing);
            m_instructionPanel.ResumeLayout(false);
            m_instructionPanel.PerformLayout();
            m_selectionPanel.ResumeLayout(false);
            m_selectionPanel.PerformLayout();
            m_listTop.ResumeLayout(false);
            m_listTop.PerformLayout();
            ResumeLayout(false);

        }
    }
}
