/*
 * A WinForms control that stacks four panels of the same size at the same origin: contact editing,
 * import-source choice, CSV import, and a message or question view. ShowPanel, ShowEditPanel and
 * ShowMessagePanel bring one of them forward. A saved edit is checked, written through
 * MDBController, and passed to listeners as a new TreeNode through AddContact or UpdateContact,
 * then through OnContactChanged when its values differ. The PanelState property records which view
 * or question is open, and the YES, NO and OK events carry no arguments, so listeners read
 * PanelState to know what was answered. Adding a contact, or renaming one, starts a background
 * rebuild that writes every contact to a text file and launches an external builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BranoRo;
using System.Threading;
using VelvoNix.ButtonCtrl;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;

namespace VelvoNix
{
    public class PhoneBookPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// This is placed inside a regex character class by isPhoneNumber. Adding ']', '\\', '^' or
        /// a '-' between characters would change what is matched. textBox_Tel_KeyPress lists the
        /// same characters by hand and must be kept in step.
        /// </summary>
        public const string AllowedCharacter = "0123456789+*#Pp";
        /// <summary>
        /// Starts as an empty node so a save without a prior Show call reads empty old values
        /// instead of a null.
        /// </summary>
        TreeNode ContactNode = new TreeNode();

        #region Designer
        /// <summary>
        /// Holds the format tooltip created in InitializeComponent, so Dispose can release it
        /// through this container.
        /// </summary>
        private IContainer components;
        private Panel EditPanel;
        private Panel MessagePanel;
        private VButton button_OK;
        private VButton button_NO;
        private Label label_Message;
        private ToolTip m_FormatToolTip;
        private VButton button_Save;
        private VButton button_Cancel;
        private VButton button_Delete;
        private TextBox textBox_TelOther;
        private Label label_TelOther;
        private TextBox textBox_TelMobile;
        private Label label_TelMobile;
        private TextBox textBox_TelWork;
        private Label label_TelWork;
        private TextBox textBox_TelHome;
        private Label label_TelHome;
        private TextBox textBox_Name;
        private Label label_Name;
        private VButton button_YES;
        private Panel ImportPanel;
        private Panel ImportCSVPanel;
        private Label labelImportTips;
        private VButton btnImportCSV;
        private VButton btnImportOutlook;
        private Label labelImportFromCSV;
        private VButton btnCSVOpenFile;
        private VButton btnCancelImport;
        private VButton btnCancelImportCSV;
        private VButton btnCSVopenTemplate;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Disposes the container that owns the tooltip. The base call then disposes the child
        /// controls in Controls.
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
        /// Builds the controls with EditPanel nested in ImportCSVPanel and ImportCSVPanel nested in
        /// ImportPanel. The constructor then moves all of them to this control. Panels are 315 by
        /// 510 at the origin, and the message panel sits one pixel up and left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.EditPanel = new Panel();
            this.button_Save = new VButton();
            this.button_Cancel = new VButton();
            this.button_Delete = new VButton();
            this.textBox_TelOther = new TextBox();
            this.label_TelOther = new Label();
            this.textBox_TelMobile = new TextBox();
            this.label_TelMobile = new Label();
            this.textBox_TelWork = new TextBox();
            this.label_TelWork = new Label();
            this.textBox_TelHome = new TextBox();
            this.label_TelHome = new Label();
            this.textBox_Name = new TextBox();
            this.label_Name = new Label();
            this.ImportCSVPanel = new Panel();
            this.btnCancelImportCSV = new VButton();
            this.btnCSVopenTemplate = new VButton();
            this.labelImportFromCSV = new Label();
            this.btnCSVOpenFile = new VButton();
            this.ImportPanel = new Panel();
            this.btnCancelImport = new VButton();
            this.labelImportTips = new Label();
            this.btnImportCSV = new VButton();
            this.btnImportOutlook = new VButton();
            this.MessagePanel = new Panel();
            this.button_YES = new VButton();
            this.button_OK = new VButton();
            this.button_NO = new VButton();
            this.label_Message = new Label();
            this.m_FormatToolTip = new ToolTip(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.EditPanel.SuspendLayout();
            this.ImportCSVPanel.SuspendLayout();
            this.ImportPanel.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditPanel
            // 
            this.EditPanel.BackColor = Color.Transparent;
            this.EditPanel.Controls.Add(this.button_Save);
            this.EditPanel.Controls.Add(this.button_Cancel);
            this.EditPanel.Controls.Add(this.button_Delete);
            this.EditPanel.Controls.Add(this.textBox_TelOther);
            this.EditPanel.Controls.Add(this.label_TelOther);
            this.EditPanel.Controls.Add(this.textBox_TelMobile);
            this.EditPanel.Controls.Add(this.label_TelMobile);
            this.EditPanel.Controls.Add(this.textBox_TelWork);
            this.EditPanel.Controls.Add(this.label_TelWork);
            this.EditPanel.Controls.Add(this.textBox_TelHome);
            this.EditPanel.Controls.Add(this.label_TelHome);
            this.EditPanel.Controls.Add(this.textBox_Name);
            this.EditPanel.Controls.Add(this.label_Name);
            this.EditPanel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EditPanel.Location = new Point(0, 0);
            this.EditPanel.Margin = new Padding(0);
            this.EditPanel.Name = "EditPanel";
            this.EditPanel.Size = new Size(315, 510);
            this.EditPanel.TabIndex = 0;
            // 
            // button_Save
            // 
            this.button_Save.BackColor = Color.Transparent;
            this.button_Save.BackgroundImage = BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.button_Save.BackgroundImageLayout = ImageLayout.Center;
            this.button_Save.Cursor = Cursors.Hand;
            this.button_Save.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_Save.FlatAppearance.BorderSize = 0;
            this.button_Save.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_Save.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_Save.FlatStyle = FlatStyle.Flat;
            this.button_Save.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_Save.ForeColor = Color.White;
            this.button_Save.Location = new Point(225, 440);
            this.button_Save.Margin = new Padding(0);
            this.button_Save.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new Size(80, 36);
            this.button_Save.TabIndex = 30;
            this.button_Save.Text = BranoRo.Properties.Resources.BookPanelSaveBtn;
            this.button_Save.UseCompatibleTextRendering = true;
            this.button_Save.UseVisualStyleBackColor = false;
            this.button_Save.Click += new EventHandler(this.button_Save_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = Color.Transparent;
            this.button_Cancel.BackgroundImage = BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.button_Cancel.BackgroundImageLayout = ImageLayout.Center;
            this.button_Cancel.Cursor = Cursors.Hand;
            this.button_Cancel.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_Cancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_Cancel.FlatStyle = FlatStyle.Flat;
            this.button_Cancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.ForeColor = Color.White;
            this.button_Cancel.Location = new Point(121, 440);
            this.button_Cancel.Margin = new Padding(0);
            this.button_Cancel.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(80, 36);
            this.button_Cancel.TabIndex = 29;
            this.button_Cancel.Text = BranoRo.Properties.Resources.BookPanelCancelBtn;
            this.button_Cancel.UseCompatibleTextRendering = true;
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // button_Delete
            // 
            this.button_Delete.BackColor = Color.Transparent;
            this.button_Delete.BackgroundImage = BranoRo.Properties.Resources.PhoneBookEntryDeleteBtn;
            this.button_Delete.BackgroundImageLayout = ImageLayout.Center;
            this.button_Delete.Cursor = Cursors.Hand;
            this.button_Delete.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_Delete.FlatAppearance.BorderSize = 0;
            this.button_Delete.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_Delete.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_Delete.FlatStyle = FlatStyle.Flat;
            this.button_Delete.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_Delete.ForeColor = Color.White;
            this.button_Delete.Location = new Point(13, 440);
            this.button_Delete.Margin = new Padding(0);
            this.button_Delete.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookEntryDeleteBtn;
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new Size(80, 36);
            this.button_Delete.TabIndex = 28;
            this.button_Delete.Text = BranoRo.Properties.Resources.BookPanelDeleteBtn;
            this.button_Delete.UseCompatibleTextRendering = true;
            this.button_Delete.UseVisualStyleBackColor = false;
            this.button_Delete.Click += new EventHandler(this.button_Delete_Click);
            // 
            // textBox_TelOther
            // 
            this.textBox_TelOther.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelOther.Location = new Point(13, 331);
            this.textBox_TelOther.MaxLength = 32;
            this.textBox_TelOther.Name = "textBox_TelOther";
            this.textBox_TelOther.Size = new Size(292, 32);
            this.textBox_TelOther.TabIndex = 27;
            this.textBox_TelOther.KeyPress += new KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelOther
            // 
            this.label_TelOther.AutoSize = true;
            this.label_TelOther.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_TelOther.Location = new Point(10, 305);
            this.label_TelOther.Name = "label_TelOther";
            this.label_TelOther.Size = new Size(60, 22);
            this.label_TelOther.TabIndex = 35;
            this.label_TelOther.Text = "Autre";
            // 
            // textBox_TelMobile
            // 
            this.textBox_TelMobile.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelMobile.Location = new Point(12, 112);
            this.textBox_TelMobile.MaxLength = 32;
            this.textBox_TelMobile.Name = "textBox_TelMobile";
            this.textBox_TelMobile.Size = new Size(293, 32);
            this.textBox_TelMobile.TabIndex = 24;
            this.textBox_TelMobile.KeyPress += new KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelMobile
            // 
            this.label_TelMobile.AutoSize = true;
            this.label_TelMobile.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_TelMobile.Location = new Point(9, 86);
            this.label_TelMobile.Name = "label_TelMobile";
            this.label_TelMobile.Size = new Size(97, 22);
            this.label_TelMobile.TabIndex = 34;
            this.label_TelMobile.Text = "Cellulaire";
            // 
            // textBox_TelWork
            // 
            this.textBox_TelWork.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelWork.Location = new Point(12, 185);
            this.textBox_TelWork.MaxLength = 32;
            this.textBox_TelWork.Name = "textBox_TelWork";
            this.textBox_TelWork.Size = new Size(293, 32);
            this.textBox_TelWork.TabIndex = 25;
            this.textBox_TelWork.KeyPress += new KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelWork
            // 
            this.label_TelWork.AutoSize = true;
            this.label_TelWork.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_TelWork.Location = new Point(9, 159);
            this.label_TelWork.Name = "label_TelWork";
            this.label_TelWork.Size = new Size(78, 22);
            this.label_TelWork.TabIndex = 33;
            this.label_TelWork.Text = "Bureau";
            // 
            // textBox_TelHome
            // 
            this.textBox_TelHome.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TelHome.Location = new Point(13, 258);
            this.textBox_TelHome.MaxLength = 32;
            this.textBox_TelHome.Name = "textBox_TelHome";
            this.textBox_TelHome.Size = new Size(292, 32);
            this.textBox_TelHome.TabIndex = 26;
            this.textBox_TelHome.KeyPress += new KeyPressEventHandler(this.textBox_Tel_KeyPress);
            // 
            // label_TelHome
            // 
            this.label_TelHome.AutoSize = true;
            this.label_TelHome.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_TelHome.Location = new Point(10, 232);
            this.label_TelHome.Name = "label_TelHome";
            this.label_TelHome.Size = new Size(78, 22);
            this.label_TelHome.TabIndex = 32;
            this.label_TelHome.Text = "Maison";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Name.Location = new Point(12, 39);
            this.textBox_Name.MaxLength = 32;
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new Size(293, 32);
            this.textBox_Name.TabIndex = 23;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_Name.Location = new Point(9, 13);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new Size(52, 22);
            this.label_Name.TabIndex = 31;
            this.label_Name.Text = "Nom";
            // 
            // ImportCSVPanel
            // 
            this.ImportCSVPanel.Controls.Add(this.EditPanel);
            this.ImportCSVPanel.Controls.Add(this.btnCancelImportCSV);
            this.ImportCSVPanel.Controls.Add(this.btnCSVopenTemplate);
            this.ImportCSVPanel.Controls.Add(this.labelImportFromCSV);
            this.ImportCSVPanel.Controls.Add(this.btnCSVOpenFile);
            this.ImportCSVPanel.Location = new Point(0, 0);
            this.ImportCSVPanel.Name = "ImportCSVPanel";
            this.ImportCSVPanel.Size = new Size(315, 510);
            this.ImportCSVPanel.TabIndex = 26;
            // 
            // btnCancelImportCSV
            // 
            this.btnCancelImportCSV.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnCancelImportCSV.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancelImportCSV.Cursor = Cursors.Hand;
            this.btnCancelImportCSV.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnCancelImportCSV.FlatAppearance.BorderSize = 0;
            this.btnCancelImportCSV.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancelImportCSV.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancelImportCSV.FlatStyle = FlatStyle.Flat;
            this.btnCancelImportCSV.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelImportCSV.ForeColor = Color.White;
            this.btnCancelImportCSV.Location = new Point(30, 233);
            this.btnCancelImportCSV.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnCancelImportCSV.Name = "btnCancelImportCSV";
            this.btnCancelImportCSV.Size = new Size(260, 36);
            this.btnCancelImportCSV.TabIndex = 39;
            this.btnCancelImportCSV.Text = "ANNULER";
            this.btnCancelImportCSV.UseCompatibleTextRendering = true;
            this.btnCancelImportCSV.UseVisualStyleBackColor = false;
            this.btnCancelImportCSV.Click += new EventHandler(this.btnCancelImportCSV_Click);
            // 
            // btnCSVopenTemplate
            // 
            this.btnCSVopenTemplate.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnCSVopenTemplate.BackgroundImageLayout = ImageLayout.Center;
            this.btnCSVopenTemplate.Cursor = Cursors.Hand;
            this.btnCSVopenTemplate.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnCSVopenTemplate.FlatAppearance.BorderSize = 0;
            this.btnCSVopenTemplate.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCSVopenTemplate.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCSVopenTemplate.FlatStyle = FlatStyle.Flat;
            this.btnCSVopenTemplate.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCSVopenTemplate.ForeColor = Color.White;
            this.btnCSVopenTemplate.Location = new Point(30, 178);
            this.btnCSVopenTemplate.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnCSVopenTemplate.Name = "btnCSVopenTemplate";
            this.btnCSVopenTemplate.Size = new Size(260, 36);
            this.btnCSVopenTemplate.TabIndex = 38;
            this.btnCSVopenTemplate.Text = "OPEN TEMPLATE FILE TO EDIT";
            this.btnCSVopenTemplate.UseCompatibleTextRendering = true;
            this.btnCSVopenTemplate.UseVisualStyleBackColor = false;
            this.btnCSVopenTemplate.Click += new EventHandler(this.btnCSVopenTemplate_Click);
            // 
            // labelImportFromCSV
            // 
            this.labelImportFromCSV.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelImportFromCSV.Location = new Point(10, 70);
            this.labelImportFromCSV.Name = "labelImportFromCSV";
            this.labelImportFromCSV.Size = new Size(297, 23);
            this.labelImportFromCSV.TabIndex = 28;
            this.labelImportFromCSV.Text = "IMPORTER DE CSV";
            this.labelImportFromCSV.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnCSVOpenFile
            // 
            this.btnCSVOpenFile.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnCSVOpenFile.BackgroundImageLayout = ImageLayout.Center;
            this.btnCSVOpenFile.Cursor = Cursors.Hand;
            this.btnCSVOpenFile.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnCSVOpenFile.FlatAppearance.BorderSize = 0;
            this.btnCSVOpenFile.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCSVOpenFile.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCSVOpenFile.FlatStyle = FlatStyle.Flat;
            this.btnCSVOpenFile.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCSVOpenFile.ForeColor = Color.White;
            this.btnCSVOpenFile.Location = new Point(22, 123);
            this.btnCSVOpenFile.Margin = new Padding(0);
            this.btnCSVOpenFile.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnCSVOpenFile.Name = "btnCSVOpenFile";
            this.btnCSVOpenFile.Size = new Size(276, 36);
            this.btnCSVOpenFile.TabIndex = 26;
            this.btnCSVOpenFile.Text = "OPEN CSV FILE FROM COMPUTER";
            this.btnCSVOpenFile.UseCompatibleTextRendering = true;
            this.btnCSVOpenFile.UseVisualStyleBackColor = false;
            this.btnCSVOpenFile.Click += new EventHandler(this.btnCSVOpenFile_Click);
            // 
            // ImportPanel
            // 
            this.ImportPanel.Controls.Add(this.ImportCSVPanel);
            this.ImportPanel.Controls.Add(this.btnCancelImport);
            this.ImportPanel.Controls.Add(this.labelImportTips);
            this.ImportPanel.Controls.Add(this.btnImportCSV);
            this.ImportPanel.Controls.Add(this.btnImportOutlook);
            this.ImportPanel.Location = new Point(0, 0);
            this.ImportPanel.Name = "ImportPanel";
            this.ImportPanel.Size = new Size(315, 510);
            this.ImportPanel.TabIndex = 36;
            // 
            // btnCancelImport
            // 
            this.btnCancelImport.BackColor = Color.White;
            this.btnCancelImport.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnCancelImport.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancelImport.Cursor = Cursors.Hand;
            this.btnCancelImport.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnCancelImport.FlatAppearance.BorderSize = 0;
            this.btnCancelImport.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancelImport.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancelImport.FlatStyle = FlatStyle.Flat;
            this.btnCancelImport.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelImport.ForeColor = Color.White;
            this.btnCancelImport.Location = new Point(30, 233);
            this.btnCancelImport.Margin = new Padding(0);
            this.btnCancelImport.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnCancelImport.Name = "btnCancelImport";
            this.btnCancelImport.Size = new Size(260, 36);
            this.btnCancelImport.TabIndex = 27;
            this.btnCancelImport.Text = "ANNULER";
            this.btnCancelImport.UseVisualStyleBackColor = false;
            this.btnCancelImport.Click += new EventHandler(this.btnCancelImportCSV_Click);
            // 
            // labelImportTips
            // 
            this.labelImportTips.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelImportTips.Location = new Point(10, 70);
            this.labelImportTips.Name = "labelImportTips";
            this.labelImportTips.Size = new Size(297, 23);
            this.labelImportTips.TabIndex = 25;
            this.labelImportTips.Text = "Please select source";
            this.labelImportTips.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnImportCSV
            // 
            this.btnImportCSV.BackColor = Color.White;
            this.btnImportCSV.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnImportCSV.BackgroundImageLayout = ImageLayout.Center;
            this.btnImportCSV.Cursor = Cursors.Hand;
            this.btnImportCSV.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnImportCSV.FlatAppearance.BorderSize = 0;
            this.btnImportCSV.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnImportCSV.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnImportCSV.FlatStyle = FlatStyle.Flat;
            this.btnImportCSV.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnImportCSV.ForeColor = Color.White;
            this.btnImportCSV.Location = new Point(30, 178);
            this.btnImportCSV.Margin = new Padding(0);
            this.btnImportCSV.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnImportCSV.Name = "btnImportCSV";
            this.btnImportCSV.Size = new Size(260, 36);
            this.btnImportCSV.TabIndex = 24;
            this.btnImportCSV.Text = "IMPORTER DE CSV";
            this.btnImportCSV.UseVisualStyleBackColor = false;
            this.btnImportCSV.Click += new EventHandler(this.btnImportCSV_Click);
            // 
            // btnImportOutlook
            // 
            this.btnImportOutlook.BackColor = Color.White;
            this.btnImportOutlook.BackgroundImage = BranoRo.Properties.Resources.LongBtnOff;
            this.btnImportOutlook.BackgroundImageLayout = ImageLayout.Center;
            this.btnImportOutlook.Cursor = Cursors.Hand;
            this.btnImportOutlook.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.btnImportOutlook.FlatAppearance.BorderSize = 0;
            this.btnImportOutlook.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnImportOutlook.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnImportOutlook.FlatStyle = FlatStyle.Flat;
            this.btnImportOutlook.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnImportOutlook.ForeColor = Color.White;
            this.btnImportOutlook.Location = new Point(30, 123);
            this.btnImportOutlook.MouseHoverImage = BranoRo.Properties.Resources.LongBtnOn;
            this.btnImportOutlook.Name = "btnImportOutlook";
            this.btnImportOutlook.Size = new Size(260, 36);
            this.btnImportOutlook.TabIndex = 23;
            this.btnImportOutlook.Text = "IMPORTER DE OUTLOOK";
            this.btnImportOutlook.UseVisualStyleBackColor = false;
            this.btnImportOutlook.Click += new EventHandler(this.btnImportOutlook_Click);
            // 
            // MessagePanel
            // 
            this.MessagePanel.BackColor = Color.Transparent;
            this.MessagePanel.Controls.Add(this.button_YES);
            this.MessagePanel.Controls.Add(this.button_OK);
            this.MessagePanel.Controls.Add(this.button_NO);
            this.MessagePanel.Controls.Add(this.label_Message);
            this.MessagePanel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MessagePanel.Location = new Point(-1, -1);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new Size(315, 510);
            this.MessagePanel.TabIndex = 1;
            // 
            // button_YES
            // 
            this.button_YES.BackColor = Color.Transparent;
            this.button_YES.BackgroundImage = BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.button_YES.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_YES.Cursor = Cursors.Hand;
            this.button_YES.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_YES.FlatAppearance.BorderSize = 0;
            this.button_YES.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_YES.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_YES.FlatStyle = FlatStyle.Flat;
            this.button_YES.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_YES.ForeColor = Color.White;
            this.button_YES.Location = new Point(225, 440);
            this.button_YES.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.button_YES.Name = "button_YES";
            this.button_YES.Size = new Size(80, 36);
            this.button_YES.TabIndex = 9;
            this.button_YES.Text = BranoRo.Properties.Resources.BookPanelYesBtn;
            this.button_YES.UseVisualStyleBackColor = false;
            this.button_YES.Click += new EventHandler(this.button_YES_Click);
            // 
            // button_OK
            // 
            this.button_OK.BackColor = Color.Transparent;
            this.button_OK.BackgroundImage = BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.button_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_OK.Cursor = Cursors.Hand;
            this.button_OK.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_OK.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_OK.FlatStyle = FlatStyle.Flat;
            this.button_OK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.ForeColor = Color.White;
            this.button_OK.Location = new Point(121, 440);
            this.button_OK.Margin = new Padding(0);
            this.button_OK.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(80, 36);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = BranoRo.Properties.Resources.BookPanelOkBtn;
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_NO
            // 
            this.button_NO.BackColor = Color.Transparent;
            this.button_NO.BackgroundImage = BranoRo.Properties.Resources.PhoneBookBtn2Off;
            this.button_NO.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_NO.Cursor = Cursors.Hand;
            this.button_NO.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.button_NO.FlatAppearance.BorderSize = 0;
            this.button_NO.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_NO.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_NO.FlatStyle = FlatStyle.Flat;
            this.button_NO.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_NO.ForeColor = Color.White;
            this.button_NO.Location = new Point(13, 440);
            this.button_NO.Margin = new Padding(0);
            this.button_NO.MouseHoverImage = BranoRo.Properties.Resources.PhoneBookBtn2On;
            this.button_NO.Name = "button_NO";
            this.button_NO.Size = new Size(80, 36);
            this.button_NO.TabIndex = 7;
            this.button_NO.Text = BranoRo.Properties.Resources.BookPanelNoBtn;
            this.button_NO.UseVisualStyleBackColor = false;
            this.button_NO.Click += new EventHandler(this.button_NO_Click);
            this.button_NO.KeyUp += new KeyEventHandler(this.button_NO_KeyUp);
            // 
            // label_Message
            // 
            this.label_Message.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Message.Location = new Point(5, 59);
            this.label_Message.Margin = new Padding(0);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new Size(305, 306);
            this.label_Message.TabIndex = 6;
            this.label_Message.Text = "Message";
            this.label_Message.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_FormatToolTip
            // 
            this.m_FormatToolTip.AutoPopDelay = 5000;
            this.m_FormatToolTip.InitialDelay = 500;
            this.m_FormatToolTip.ReshowDelay = 100;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "*.csv|*.csv";
            // 
            // PhoneBookPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.ImportPanel);
            this.Controls.Add(this.MessagePanel);
            this.Margin = new Padding(0);
            this.Name = "PhoneBookPanel";
            this.Size = new Size(602, 512);
            this.Load += new EventHandler(this.PhoneBookPanel_Load);
            this.EditPanel.ResumeLayout(false);
            this.EditPanel.PerformLayout();
            this.ImportCSVPanel.ResumeLayout(false);
            this.ImportPanel.ResumeLayout(false);
            this.MessagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public PhoneBookPanel()
        {
            InitializeComponent();
            // Starts empty so a listener reading it before any CSV choice gets an empty string,
            // not null.
            Import_CSV_Path = string.Empty;
            //set user controls parent
            this.EditPanel.Parent = this;
            // Setting Parent removes a panel from its old container. After these lines each panel
            // is a direct child of this control, so hiding ImportPanel no longer hides the panels
            // that were nested in it.
            this.ImportCSVPanel.Parent = this;
            this.ImportPanel.Parent = this;
            this.MessagePanel.Parent = this;

            // The file dialog starts on the desktop, the same folder where
            // btnCSVopenTemplate_Click writes the template.
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        /// <summary>
        /// Makes the control visible, then makes exactly one of the four panels visible and puts it
        /// on top. PanelState is not changed here, so callers that need a state set it themselves,
        /// as ShowMessagePanel does.
        /// </summary>
        internal void ShowPanel(PanelType type)
        {
            this.Visible = true;
            switch (type)
            {
                case PanelType.EditPanel:
                    this.EditPanel.Visible = true;
                    this.ImportCSVPanel.Visible = false;
                    this.ImportPanel.Visible = false;
                    this.MessagePanel.Visible = false;
                    this.EditPanel.BringToFront();
                    break;
                case PanelType.ImportCSVPanel:
                    this.EditPanel.Visible = false;
                    this.ImportCSVPanel.Visible = true;
                    this.ImportPanel.Visible = false;
                    this.MessagePanel.Visible = false;
                    this.ImportCSVPanel.BringToFront();
                    break;
                case PanelType.ImportPanel:
                    this.EditPanel.Visible = false;
                    this.ImportCSVPanel.Visible = false;
                    this.ImportPanel.Visible = true;
                    this.MessagePanel.Visible = false;
                    this.ImportPanel.BringToFront();
                    break;
                case PanelType.MessagePanel:
                // A PanelType value not listed above falls through to the message panel.
                default:
                    this.EditPanel.Visible = false;
                    this.ImportCSVPanel.Visible = false;
                    this.ImportPanel.Visible = false;
                    this.MessagePanel.Visible = true;
                    this.MessagePanel.BringToFront();
                    break;
            }
        }

        /// <summary>
        /// Set to the chosen file by btnCSVOpenFile_Click. It is cleared when that dialog opens and
        /// when the Outlook button is pressed, so listeners of ButtonYesClick can tell a CSV import
        /// from an Outlook import.
        /// </summary>
        public string Import_CSV_Path;
        /// <summary>
        /// True between DeleteAction and the next YES or NO answer. While it is true, a NO answer
        /// also cancels the edit.
        /// </summary>
        private bool m_isDeleteAction;
        /// <summary>
        /// Written by ShowEditPanel, ShowMessagePanel, HidePanel and btnCSVOpenFile_Click.
        /// button_Save_Click uses it to choose between add and update, and ImportFromOutlook uses
        /// it as a guard.
        /// </summary>
        public PanelState PanelState { get; set; }

        #region Public_Event_Add_Update_Cancel
        public delegate void AddContactEventHandler(TreeNode ContactNode);
        /// <summary>
        /// Raised with the newly built node, and only after MDBController.AddBookData reports
        /// success.
        /// </summary>
        public event AddContactEventHandler AddContact;
        public delegate void UpdateContactEventHandler(TreeNode ContactNode);
        /// <summary>
        /// Raised with a new node, not the one that was shown, and only after
        /// MDBController.UpdateBookData reports success.
        /// </summary>
        public event UpdateContactEventHandler UpdateContact;
        public delegate void CancelContactEventHandler();
        public event CancelContactEventHandler CancelContact;
        /// <summary>
        /// Arguments are the old name, mobile, office, home and other, followed by the new values
        /// in the same order.
        /// </summary>
        public delegate void OnContactChangedMethod(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other);
        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace or invoke it
        /// directly. It stays null until assigned, and the save path checks for that.
        /// </summary>
        public OnContactChangedMethod OnContactChanged;
        #endregion

        #region EditPanel User Control
        private bool isPhoneNumber(string numberString)
        {
            // Because the class uses "*", an empty string matches, so blank fields pass here.
            // CheckSaveFormat separately requires at least one non-empty number. A null argument
            // makes Regex.IsMatch throw.
            return Regex.IsMatch(numberString, "^[" + AllowedCharacter + "]*$");
        }

        internal void ShowUpdatePanel(TreeNode ContactNode)
        {
            // ShowEditPanel clears every text box, so it has to run before the boxes are filled
            // from the node.
            ShowEditPanel(PanelState.ShowUpdatePanel);

            // Save reads the old values and the record key from this reference, so it must be the
            // node the host holds for the contact.
            this.ContactNode = ContactNode;

            this.textBox_Name.Text = ContactNode.Text;
            // The original name is kept here so button_Save_Click can tell whether the contact was
            // renamed.
            this.textBox_Name.Tag = ContactNode.Text;

            StringBuilder existNumber = new StringBuilder();

            // Nodes are looked up by resource keys. A missing key leaves the matching box empty,
            // as ShowEditPanel cleared it.
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeMobile))
            {
                this.textBox_TelMobile.Text = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeMobile].Text;
                // The digits record which numbers exist: 0 mobile, 1 office, 2 home, 3 other,
                // always in that order. For example, mobile plus home gives "02".
                existNumber.Append("0");
            }
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeOffice))
            {
                this.textBox_TelWork.Text = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeOffice].Text;
                existNumber.Append("1");
            }
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeHome))
            {
                this.textBox_TelHome.Text = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeHome].Text;
                existNumber.Append("2");
            }
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeOther))
            {
                this.textBox_TelOther.Text = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeOther].Text;
                existNumber.Append("3");
            }
            this.Tag = existNumber.ToString();
        }

        /// <summary>
        /// With ShowDelBtn false, the update form shows without a delete button, although
        /// PanelState is still ShowUpdatePanel.
        /// </summary>
        internal void ShowUpdatePanel(TreeNode ContactNode, bool ShowDelBtn)
        {
            ShowUpdatePanel(ContactNode);
            // This runs after ShowEditPanel, which always shows the delete button for updates, so
            // it overrides that default.
            this.button_Delete.Visible = ShowDelBtn;
        }

        /// <summary>
        /// Puts the caller name and number in place without validation. An unusable number is
        /// caught only when Save runs CheckSaveFormat.
        /// </summary>
        public void ShowCallLogAddContact(string callerName, string number)
        {
            ShowEditPanel(PanelState.ShowAddPanel);
            // As in ShowAddPanel(string): a contact shown before is not the one being added.
            ContactNode = new TreeNode();
            this.textBox_Name.Text = callerName;
            this.textBox_TelMobile.Text = number;
        }

        internal void ShowAddPanel(string defaultNumber)
        {
            ShowAddPanel();
            // The reset comes after ShowAddPanel, so a save finds no old numbers and an empty
            // Text, and takes the new-contact branch. An empty defaultNumber counts as a phone
            // number and goes to the mobile box.
            ContactNode = new TreeNode();
            // For example, "+331234" matches and goes to the mobile box. "12-34" contains '-' and
            // "abc" contains letters, so both go to the name box. A null argument makes
            // isPhoneNumber throw.
            if (isPhoneNumber(defaultNumber))
            {
                this.textBox_TelMobile.Text = defaultNumber;
            }
            else
            {
                this.textBox_Name.Text = defaultNumber;
            }
        }

        /// <summary>
        /// Clears the fields, hides the delete button and sets PanelState to ShowAddPanel.
        /// </summary>
        internal void ShowAddPanel()
        {
            ShowEditPanel(PanelState.ShowAddPanel);
        }

        /// <summary>
        /// Unlike ShowPanel, this hides none of the other panels. BringToFront only puts EditPanel
        /// above them, and since all panels share the same size and origin, it covers them.
        /// </summary>
        private void ShowEditPanel(PanelState state)
        {
            this.textBox_Name.Clear();
            this.textBox_TelMobile.Clear();
            this.textBox_TelWork.Clear();
            this.textBox_TelHome.Clear();
            this.textBox_TelOther.Clear();

            switch (state)
            {
                case PanelState.ShowUpdatePanel:
                    this.button_Delete.Visible = true;
                    break;
                case PanelState.ShowAddPanel:
                default:
                    this.button_Delete.Visible = false;
                    break;
            }

            this.EditPanel.Visible = true;
            this.Visible = true;
            this.EditPanel.BringToFront();
            // Set last. The save handler later picks the add or update branch from this value.
            this.PanelState = state;
        }

        /// <summary>
        /// Opens the same question as the delete button. The flag makes a later NO answer close the
        /// edit view as well.
        /// </summary>
        public void DeleteAction()
        {
            m_isDeleteAction = true;
            button_Delete_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// The message shows the name as currently typed, which may differ from the stored name.
        /// Nothing here deletes: a YES answer only raises ButtonYesClick with PanelState set to
        /// AskIfDeleteContact.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            string message = string.Format("{0}\n\n{1}"
                , BranoRo.Properties.Resources.MsgDeleteContact
                , this.textBox_Name.Text);
            ShowMessagePanel(PanelState.AskIfDeleteContact, message);
        }

        /// <summary>
        /// Only raises CancelContact. The panel stays visible unless a listener hides it.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (CancelContact != null)
            {
                CancelContact();
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            // Trimming means a name made only of spaces fails the empty-name check.
            string name = textBox_Name.Text.Trim();
            string telHome = textBox_TelHome.Text.Trim();
            string telWork = textBox_TelWork.Text.Trim();
            string telMobile = textBox_TelMobile.Text.Trim();
            string telOther = textBox_TelOther.Text.Trim();

            // On failure nothing is written and no event fires. The tooltip shown by
            // CheckSaveFormat is the only feedback.
            if (!CheckSaveFormat(name, telHome, telWork, telMobile, telOther))
            {
                return;
            }

            #region old contacts
            // Old values are read from the node that was shown, before any handler sees the new
            // node. Fields it lacks come through as empty strings.
            string old_name = this.ContactNode.Text;
            string old_mobile = string.Empty;
            if (this.ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeMobile))
            {
                old_mobile = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeMobile].Text;
            }

            string old_office = string.Empty;
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeOffice))
            {
                old_office = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeOffice].Text;
            }

            string old_home = string.Empty;
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeHome))
            {
                old_home = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeHome].Text;
            }

            string old_other = string.Empty;
            if (ContactNode.Nodes.ContainsKey(BranoRo.Properties.Resources.PhoneNodeOther))
            {
                old_other = ContactNode.Nodes[BranoRo.Properties.Resources.PhoneNodeOther].Text;
            }
            #endregion

            // Build the new TreeNode
            TreeNode TN = new TreeNode();
            TN.Text = name;
            // In update mode this carries the record key over to the new node. On add after a
            // reset, the fresh ContactNode has a null Tag, so the new node has none.
            TN.Tag = ContactNode.Tag;

            // Set for every add and, on update, for a rename. It decides whether a background
            // rebuild starts after the save.
            bool dictionaryNeedToBeUpdate = false;

            // Blank numbers add no child node. The new node holds only the filled numbers, under
            // the same keys ShowUpdatePanel reads back.
            StringBuilder existNumber = new StringBuilder();
            if (!string.IsNullOrEmpty(telMobile))
            {
                TN.Nodes.Add(BranoRo.Properties.Resources.PhoneNodeMobile, telMobile);
                existNumber.Append("0");
            }
            if (!string.IsNullOrEmpty(telWork))
            {
                TN.Nodes.Add(BranoRo.Properties.Resources.PhoneNodeOffice, telWork);
                existNumber.Append("1");
            }
            if (!string.IsNullOrEmpty(telHome))
            {
                TN.Nodes.Add(BranoRo.Properties.Resources.PhoneNodeHome, telHome);
                existNumber.Append("2");
            }
            if (!string.IsNullOrEmpty(telOther))
            {
                TN.Nodes.Add(BranoRo.Properties.Resources.PhoneNodeOther, telOther);
                existNumber.Append("3");
            }
            
            bool isSuccessOp = false;
            // Only ShowAddPanel means add. Every other state, including Hide or a message state,
            // takes the update branch.
            if (this.PanelState == PanelState.ShowAddPanel)
            {
                // AddContact fires and the success flag is set only when AddBookData returns true.
                if (MDBController.AddBookData(name, telHome, telWork, telMobile, telOther, "1"))
                {
                    if (AddContact != null)
                    {
                        AddContact(TN);
                    }
                    isSuccessOp = true;
                }
                // This is set whether or not AddBookData succeeded, so a failed add still starts a
                // rebuild.
                dictionaryNeedToBeUpdate = true;
            }
            else //ShowUpdatePanel
            {
                // textBox_Name.Tag is set only by ShowUpdatePanel. Clear does not reset it, so
                // after an add it can still hold the last name shown for update.
                if (this.textBox_Name.Tag != null)
                {
                    // Only a name change rebuilds the voice dictionary on update. Number-only
                    // edits and case-only renames such as "bob" to "Bob" do not trigger it.
                    if (!this.textBox_Name.Tag.ToString().Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        dictionaryNeedToBeUpdate = true;
                    }
                }
                // In update mode ContactNode.Tag is the record key and must not be null, or
                // ToString throws here.
                if (MDBController.UpdateBookData(name, telHome, telWork, telMobile, telOther, ContactNode.Tag.ToString()))
                {
                    if (UpdateContact != null)
                    {
                        UpdateContact(TN);
                    }
                    isSuccessOp = true;
                }
            }

            // Listeners hear about the change only after the database call reports success.
            if (isSuccessOp && OnContactChanged != null)
            {
                // An empty ContactNode.Text means no existing contact was loaded. The old values
                // are then reported as empty, with only the name repeated.
                if (string.IsNullOrEmpty(ContactNode.Text))
                {
                    //case of adding new contact from CallLog.
                    OnContactChanged(name, string.Empty, string.Empty, string.Empty, string.Empty,
                                        name, telMobile, telWork, telHome, telOther);
                }
                else
                {
                    // Fields are joined with "|" and compared ordinally, so case differences
                    // count. OnContactChanged fires only when at least one of the five values
                    // differs.
                    string old_string = old_name + "|" + old_mobile + "|" + old_office + "|" + old_home + "|" + old_other;
                    // For example, old "Ann|0611|||" against new "Ann|0612|||" differ in the
                    // mobile number, so listeners are told.
                    string new_string = name + "|" + telMobile + "|" + telWork + "|" + telHome + "|" + telOther;
                    if (!old_string.Equals(new_string))
                    {
                        OnContactChanged(old_name, old_mobile, old_office, old_home, old_other,
                                          name, telMobile, telWork, telHome, telOther);
                    }
                }
            }

            // update dictionary
            if (dictionaryNeedToBeUpdate)
            {
                // This starts the rebuild and returns at once, so the panel hides before the
                // dictionary is ready.
                UpdatePhoneBookDictionary();
            }

            // hide UI Panel
            HidePanel();
        }

        /// <summary>
        /// Returns false at the first problem it finds, after showing a 2000 ms tooltip on the
        /// matching box. The order is name, then the presence of any number, then the characters of
        /// mobile, home, work and other. For example, name "x" with mobile "12a" fails on the
        /// mobile box.
        /// </summary>
        private bool CheckSaveFormat(string contactName, string telHome, string telWork, string telMobile, string telOther)
        {
            if (string.IsNullOrEmpty(contactName))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipContactNameIsNull, this.textBox_Name, 2000);
                return false;
            }
            // The concatenation is empty only when all four numbers are blank. The checks run in
            // this order, so the first failing field is the one that gets the 2000 ms tooltip.
            string information = string.Format("{0}{1}{2}{3}", telHome, telMobile, telOther, telWork);
            if (string.IsNullOrEmpty(information))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipPhoneNumberIsNull, this.textBox_TelMobile, 2000);
                return false;
            }
            // A blank number passes this check, because the earlier check only requires that at
            // least one number is filled.
            if (!isPhoneNumber(telMobile))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipPhoneNumberIsError, this.textBox_TelMobile, 2000);
                return false;
            }
            if (!isPhoneNumber(telHome))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipPhoneNumberIsError, this.textBox_TelHome, 2000);
                return false;
            }
            if (!isPhoneNumber(telWork))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipPhoneNumberIsError, this.textBox_TelWork, 2000);
                return false;
            }
            if (!isPhoneNumber(telOther))
            {
                this.m_FormatToolTip.Show(BranoRo.Properties.Resources.ToolTipPhoneNumberIsError, this.textBox_TelOther, 2000);
                return false;
            }
            return true;
        }

        private void textBox_Tel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through. Any other character outside digits and p P # * + is
            // swallowed, control characters included. Text can still arrive by other routes, such
            // as context-menu paste or code, so CheckSaveFormat re-checks every field.
            if (!e.KeyChar.Equals('\b'))
            {
                if ((e.KeyChar == 'p') || (e.KeyChar == 'P') || (e.KeyChar == '#') || (e.KeyChar == '*') || (e.KeyChar == '+'))
                {
                    return;
                }
                else if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    // Setting Handled stops the character from reaching the box. Digits and the
                    // listed symbols return without it and are typed normally.
                    e.Handled = true;
                    return;
                }
            }
        }

        public void UpdatePhoneBookDictionary()
        {
            // This runs on a new foreground thread, so application exit waits for it. The caller
            // returns at once and the panel hides before the rebuild is done.
            Thread thread = new Thread(new ThreadStart(this.BuildPhoneBookDictionary));
            thread.Start();
        }

        // Rebuilds from any panel run one at a time: they share the voice lists and the files.
        private static readonly object m_dictionaryLock = new object();

        /// <summary>
        /// The steps run in a fixed order inside the lock: stop any running builder, clear the
        /// shared lists, rewrite the text file, then launch the builder on that file. The builder
        /// must not be reading the file while it is rewritten.
        /// </summary>
        private void BuildPhoneBookDictionary()
        {
            lock (m_dictionaryLock)
            {
                // Any builder still running from an earlier rebuild is killed before the text file is
                // rewritten. Kill failures are ignored because the process may already have exited.
                foreach (Process process in Process.GetProcessesByName(ConstVariable.GetVR_BuildListName()))
                {
                    try
                    {
                        process.Kill();
                    }
                    catch
                    {
                    }
                }

                // These shared lists are cleared from the worker thread, not the UI thread.
                lock (ConstVariable.VRNameList)
                {
                    // Both lists are cleared under the VRNameList lock. This method does not
                    // refill them.
                    ConstVariable.VRNameList.Clear();
                    ConstVariable.PhoneBookList.Clear();
                }
                // The StreamWriter constructor overwrites any existing file. It is closed by the
                // end of the using block, before the builder starts.
                using (StreamWriter outputFile = new StreamWriter(ConstVariable.GetPhoneBookTxt()))
                {
                    // File layout is a header line from resources, one blank line, then one line per
                    // contact from ConstructStringForVR.
                    outputFile.WriteLine(BranoRo.Properties.Resources.VRPhoneBookDictionary);
                    outputFile.WriteLine(string.Empty);

                    // The contact list is read while the file is still open, so each line is
                    // written as it is converted.
                    List<string> PhoneBookList = MDBController.GetContactList();

                    foreach (string Line in PhoneBookList)
                    {
                        outputFile.WriteLine(ConstVariable.ConstructStringForVR(Line));
                    }
                }

                // The executable path and the file paths all come from ConstVariable. This method
                // only quotes them and passes them through.
                ProcessStartInfo startInfo = new ProcessStartInfo(ConstVariable.GetVR_BuildList_ExeFilePath());
                // Quoted so paths with spaces stay single arguments: first the dictionary path, then
                // the text file just written.
                startInfo.Arguments = string.Format("\"{0}\"" + " "
                                                    + "\"{1}\""
                                                    , ConstVariable.GetPhoneBookDictionary()
                                                    , ConstVariable.GetPhoneBookTxt());
                // With UseShellExecute true, CreateNoWindow is ignored. Only WindowStyle Hidden keeps
                // the builder window out of sight.
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = true;
                startInfo.WorkingDirectory = ConstVariable.GetDictionaryFolder();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                try
                {
                    // The builder is started without waiting for it. A later rebuild kills it if
                    // it is still running. A start failure is ignored, leaving the text file
                    // written but the dictionary not rebuilt.
                    Process.Start(startInfo);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region MessagePanel
        /// <summary>
        /// Sets which buttons show and what they say for the given state, sets the message text and
        /// state, then shows the message panel alone through ShowPanel.
        /// </summary>
        internal void ShowMessagePanel(PanelState state, string message)
        {
            switch (state)
            {
                // No buttons show, so the user cannot dismiss this message. The caller must
                // replace or hide it.
                case PanelState.MessagePanelNoneButton:
                    this.button_NO.Visible = this.button_OK.Visible = this.button_YES.Visible = false;
                    break;
                case PanelState.MessagePanelOKButton:
                    this.button_OK.Text = BranoRo.Properties.Resources.BookPanelOkBtn;
                    this.button_NO.Visible = this.button_YES.Visible = false;
                    this.button_OK.Visible = true;
                    break;
                case PanelState.AskIfImportFromOutlook:
                case PanelState.AskIfDeleteContact:
                case PanelState.AskIfCoverConflictNode:
                    this.button_NO.Text = BranoRo.Properties.Resources.BookPanelNoBtn;
                    this.button_YES.Text = BranoRo.Properties.Resources.BookPanelYesBtn;
                    this.button_NO.Visible = this.button_YES.Visible = true;
                    this.button_OK.Visible = false;
                    break;
                // Only the OK button shows here, relabelled as cancel. The NO and YES texts are
                // set but stay hidden.
                case PanelState.ShowImportingOutlook:
                    this.button_NO.Text = BranoRo.Properties.Resources.BookPanelCancelBtn;
                    this.button_YES.Text = BranoRo.Properties.Resources.BookPanelOkBtn;
                    this.button_OK.Text = BranoRo.Properties.Resources.BookPanelCancelBtn;
                    this.button_NO.Visible = this.button_YES.Visible = false;
                    this.button_OK.Visible = true;
                    break;
            }
            // A message longer than the label's fixed 305 by 306 area is cut off, because the
            // label does not grow to fit.
            this.label_Message.Text = message;
            // PanelState is set before the panel shows, so YES, NO and OK listeners can tell which
            // question was answered. States not listed in the switch keep the previous button
            // visibility.
            this.PanelState = state;
            ShowPanel(PanelType.MessagePanel);
            // Focus is taken once the panel shows: a hidden button cannot take it.
            if (this.button_NO.Visible)
            {
                this.button_NO.Focus();
            }
        }

        public delegate void ButtonNoEventHandler();
        /// <summary>
        /// Raised by the NO button, by Escape on it, and by both import cancel buttons. Listeners
        /// read PanelState to know what was declined.
        /// </summary>
        public event ButtonNoEventHandler ButtonNoClick;
        public delegate void ButtonOkEventHandler();
        public event ButtonOkEventHandler ButtonOkClick;
        public delegate void ButtonYesEventHandler();
        public event ButtonYesEventHandler ButtonYesClick;

        /// <summary>
        /// Listeners run first. For a DeleteAction question, CancelContact is raised after them.
        /// </summary>
        private void button_NO_Click(object sender, EventArgs e)
        {
            if (ButtonNoClick != null)
            {
                ButtonNoClick();
            }
            // The flag is set only by DeleteAction and cleared by either answer. Declining that
            // delete also closes the edit view through CancelContact.
            if (m_isDeleteAction)
            {
                m_isDeleteAction = false;
                button_Cancel_Click(null, EventArgs.Empty);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (ButtonOkClick != null)
            {
                ButtonOkClick();
            }
        }

        /// <summary>
        /// The flag is cleared before listeners run, so a listener that calls DeleteAction again
        /// starts a new delete question.
        /// </summary>
        private void button_YES_Click(object sender, EventArgs e)
        {
            m_isDeleteAction = false;
            if (ButtonYesClick != null)
            {
                ButtonYesClick();
            }
        }
        #endregion

        /// <summary>
        /// Only the outer control hides. The inner panels keep their visibility, so making the
        /// control visible again without a Show method brings back the last view.
        /// </summary>
        internal void HidePanel()
        {
            this.Visible = false;
            // Resetting to Hide also releases the ImportFromOutlook guard.
            this.PanelState = PanelState.Hide;
        }

        /// <summary>
        /// A key press on another button does nothing here.
        /// </summary>
        private void button_NO_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape acts only while the NO button has keyboard focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.button_NO_Click(null, EventArgs.Empty);
            }
        }

        #region ImportCSVPanel
        /// <summary>
        /// The dialog is modal. Cancelling it leaves PanelState and the current view unchanged.
        /// </summary>
        private void btnCSVOpenFile_Click(object sender, EventArgs e)
        {
            Import_CSV_Path = string.Empty;
            DialogResult dr = this.openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.Import_CSV_Path = openFileDialog1.FileName;
                // The file choice reuses the YES path of the import question. Import_CSV_Path is
                // non-empty only for CSV, because the Outlook button clears it. It is cleared
                // first so a cancelled dialog leaves it empty.
                this.PanelState = PanelState.AskIfImportFromOutlook;
                if (this.ButtonYesClick != null)
                {
                    // Listeners receive the same call as a YES to the Outlook question. They can
                    // tell the two apart by checking Import_CSV_Path.
                    ButtonYesClick();
                }
            }
        }

        private void btnCSVopenTemplate_Click(object sender, EventArgs e)
        {
            // A fixed file name on the desktop, so every press refers to the same file.
            string templatecsv = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "CSV_TEMP.csv");
            // The template is written only when absent, so a copy the user has edited on the
            // desktop is never overwritten. A failed write is ignored and the open is still
            // attempted.
            if (!File.Exists(templatecsv))
            {
                try
                {
                    using (FileStream stream = new FileStream(templatecsv, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        // The resource bytes are written as they are, with no text encoding
                        // applied.
                        stream.Write(BranoRo.Properties.Resources.CSV_TEMP, 0, BranoRo.Properties.Resources.CSV_TEMP.Length);
                    }
                }
                catch
                {
                }
            }
            try
            {
                // Starting a file path opens it in whatever program is associated with .csv.
                Process.Start(templatecsv);
            }
            catch
            {
            }
        }
        #endregion

        #region ImportPanel
        /// <summary>
        /// Clearing the path first means a later YES is read as an Outlook import, even after an
        /// earlier CSV file was chosen.
        /// </summary>
        private void btnImportOutlook_Click(object sender, EventArgs e)
        {
            Import_CSV_Path = string.Empty;
            ImportFromOutlook();
        }

        /// <summary>
        /// Only switches the view. PanelState is unchanged until a file is chosen.
        /// </summary>
        private void btnImportCSV_Click(object sender, EventArgs e)
        {
            ShowPanel(PanelType.ImportCSVPanel);
        }

        /// <summary>
        /// Public, so the host can start the Outlook question without the import panel.
        /// </summary>
        public void ImportFromOutlook()
        {
            // A question or an import already on screen is never stacked with a second one. The
            // guard clears only when PanelState moves on, for example through HidePanel.
            if (this.PanelState == PanelState.AskIfImportFromOutlook)
                return;
            if (this.PanelState == PanelState.AskIfCoverConflictNode)
                return;
            if (this.PanelState == PanelState.ShowImportingOutlook)
                return;

            // Whether Outlook is installed decides between a YES/NO question and a message with
            // only an OK button. The OK message leaves the guard states unset, so the import can
            // be asked again.
            OutlookController outlookController = new OutlookController();
            if (outlookController.IsOutlookInstalled())
            {
                // Literal backslash-n pairs in the resource text become real line breaks for the
                // label.
                ShowMessagePanel(PanelState.AskIfImportFromOutlook, BranoRo.Properties.Resources.MsgImportFromOutlook.Replace("\\n", "\n"));
            }
            else
            {
                ShowMessagePanel(PanelState.MessagePanelOKButton, BranoRo.Properties.Resources.MsgOutlookNotExist);
            }
        }

        /// <summary>
        /// Both the import-source cancel button and the CSV cancel button are wired here, and both
        /// raise ButtonNoClick.
        /// </summary>
        private void btnCancelImportCSV_Click(object sender, EventArgs e)
        {
            // Neither cancel button hides a panel itself. Closing is left to ButtonNoClick
            // listeners.
            if (this.ButtonNoClick != null)
            {
                ButtonNoClick();
            }
        }
        #endregion

        /// <summary>
        /// Texts set here replace those from InitializeComponent. A text set before the control
        /// loads is therefore overwritten.
        /// </summary>
        private void PhoneBookPanel_Load(object sender, EventArgs e)
        {

            // Resource texts replace the designer captions when the control loads.
            labelImportTips.Text = BranoRo.Properties.Resources.BookPanelLabelImportTips;
            btnImportOutlook.Text = BranoRo.Properties.Resources.BookPanelBtnImportOutlook;
            btnImportCSV.Text = BranoRo.Properties.Resources.BookPanelBtnImportCSV;
            btnCancelImport.Text = BranoRo.Properties.Resources.BookPanelBtnCancelImport;

            labelImportFromCSV.Text = BranoRo.Properties.Resources.BookPanelLabelImportFromCSV;
            btnCSVOpenFile.Text = BranoRo.Properties.Resources.BookPanelBtnCSVOpenFile;
            btnCSVopenTemplate.Text = BranoRo.Properties.Resources.BookPanelBtnCSVopenTemplate;
            btnCancelImportCSV.Text = BranoRo.Properties.Resources.BookPanelBtnCancelImportCSV;
        }
    }
}
