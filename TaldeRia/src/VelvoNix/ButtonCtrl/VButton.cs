/*
 * A flat-style button that shows a hover image while the mouse rests over it and puts back a saved
 * image when the mouse leaves. The image to put back is captured whenever MouseHoverImage is set
 * or Refresh runs, so it is whatever BackgroundImage held at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelvoNix.ButtonCtrl
{
    public partial class VButton : Button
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
            this.SuspendLayout();
            // 
            // VButton
            // 
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MouseLeave += new System.EventHandler(this.VButton_MouseLeave);
            this.MouseHover += new System.EventHandler(this.VButton_MouseHover);
            this.ResumeLayout(false);
        }

        public VButton()
        {
            InitializeComponent();
            // The border colour starts fully transparent (alpha 0); it is applied to
            // FlatAppearance only when MouseHoverImage is set.
            m_borderColor = Color.FromArgb(0, 255, 255, 255);
        }
        public override void Refresh()
        {
            base.Refresh();
            
            // Captures the current background again as the image to restore, so a BackgroundImage
            // changed before this call is not replaced by an older one on mouse leave.
            m_originalImage = this.BackgroundImage;
            
        }
        public Image MouseHoverImage
        {
            get
            {
                return m_hoverImage;
            }
            set
            {
                m_originalImage = this.BackgroundImage;
                this.FlatAppearance.BorderColor = m_borderColor;
                m_hoverImage = value;
            }
        }

        private void VButton_MouseHover(object sender, EventArgs e)
        {
            // With no hover image set, the background is cleared until the mouse leaves.
            this.BackgroundImage = m_hoverImage;
        }

        private void VButton_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = m_originalImage;
        }

        private Image m_hoverImage;
        private Image m_originalImage;
        private Color m_borderColor;
    }
}
