namespace VelvoNix
{
    partial class CyvotraIMControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_CyvotraStateLabel = new System.Windows.Forms.Label();
            this.m_initCyvotra = new System.Windows.Forms.Timer(this.components);
            this.timerCallEnd = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_CyvotraStateLabel
            // 
            this.m_CyvotraStateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_CyvotraStateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CyvotraStateLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_CyvotraStateLabel.ForeColor = System.Drawing.Color.Black;
            this.m_CyvotraStateLabel.Location = new System.Drawing.Point(0, 0);
            this.m_CyvotraStateLabel.Name = "m_CyvotraStateLabel";
            this.m_CyvotraStateLabel.Size = new System.Drawing.Size(185, 72);
            this.m_CyvotraStateLabel.TabIndex = 0;
            this.m_CyvotraStateLabel.Text = "Cyvotra State";
            this.m_CyvotraStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_CyvotraStateLabel.Click += new System.EventHandler(this.m_CyvotraStateLabel_Click);
            // 
            // m_initCyvotra
            // 
            this.m_initCyvotra.Interval = 1000;
            this.m_initCyvotra.Tick += new System.EventHandler(this.m_initCyvotra_Tick);
            // 
            // timerCallEnd
            // 
            this.timerCallEnd.Interval = 3000;
            this.timerCallEnd.Tick += new System.EventHandler(this.timerCallEnd_Tick);
            // 
            // CyvotraIMControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_CyvotraStateLabel);
            this.Name = "CyvotraIMControl";
            this.EnabledChanged += new System.EventHandler(this.CyvotraIMControl_EnabledChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label m_CyvotraStateLabel;
        private System.Windows.Forms.Timer m_initCyvotra;
        private System.Windows.Forms.Timer timerCallEnd;
    }
}
