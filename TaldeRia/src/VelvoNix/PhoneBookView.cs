/*
 * A TreeView that draws a two-level phone book itself. Root nodes show a contact name in bold.
 * Child nodes show their Name as a label and their Text, formatted by ConstVariable.FormatNumber,
 * as the number. Only root nodes can become SelectedNode; clicking a child records it in
 * highlightedNode, which is drawn with its own fill and is cleared when selection moves to a root
 * that does not contain it. A floating edit button is moved beside the selected root on every node
 * draw and raises ClickEditButton when pressed. WndProc drops left double-clicks unless the
 * highlighted child's parent is expanded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BranoRo;

namespace VelvoNix
{
    class PhoneBookView : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_HSCROLL=0x0114;

        //save this selected item when refresh treeview
        private TreeNode highlightedNode = null;
        /// <summary>
        /// Fill for the highlighted child row. This brush, the header brush and both fonts are
        /// created here and released in Dispose.
        /// </summary>
        private SolidBrush selectedColor;
        private Font boldFont;
        private Font normalFont;

     
        public delegate void ClickEditButtonEventHandler();
        /// <summary>
        /// Backing delegate for the ClickEditButton event; it is null while no handler is attached.
        /// </summary>
        private ClickEditButtonEventHandler ClickEditButtonEvent;       
        /// <summary>
        /// Names are right-aligned against x = 76 and numbers start at x = 80.
        /// </summary>
        private const int PhoneKeyIndentation = 76;
        /// <summary>
        /// Gap in pixels between the right edge of the label and the start of the number.
        /// </summary>
        private const int PhoneNumIndentation = 4;
        /// <summary>
        /// Once HideEditButton clears this, every later MoveEditButton keeps the button hidden.
        /// </summary>
        private bool m_showEditButton = true;
        /// <summary>
        /// Background for root rows; child rows are filled white.
        /// </summary>
        private SolidBrush m_headerColor = new SolidBrush(Color.FromArgb(204, 204, 204));

        public event ClickEditButtonEventHandler ClickEditButton
        {
            add
            {
                ClickEditButtonEvent += value;
            }
            remove
            {
                ClickEditButtonEvent -= value;
            }
        }

        /// <summary>
        /// Added to Controls in CreateEditButton, so the base Dispose disposes it together with the
        /// tree.
        /// </summary>
        private ButtonCtrl.VButton editButton = new VelvoNix.ButtonCtrl.VButton();

        public PhoneBookView()
        {
            selectedColor = new SolidBrush(Color.FromArgb(124, 198, 255));

            // Assigning TreeViewNodeSorter makes the TreeView sort its nodes with NodeSorter.
            TreeViewNodeSorter = new NodeSorter();
            // With OwnerDrawText the TreeView calls OnDrawNode for each node's text, and the
            // override below paints all of it.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HotTracking = true;
            boldFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            normalFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            CreateEditButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                selectedColor.Dispose();
                m_headerColor.Dispose();
                boldFont.Dispose();
                normalFont.Dispose();
            }
            base.Dispose(disposing);
        }

        public void HideEditButton()
        {
            m_showEditButton = false;
            editButton.Visible = false;
        }

        /// <summary>
        /// Sets the highlighted child without repainting. If a root is selected afterwards,
        /// OnAfterSelect keeps the highlight only when the node is a child of that root.
        /// </summary>
        public void AutoSelectNode(TreeNode node)
        {
            highlightedNode = node;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // Root clicks go through normal selection. Child clicks only move the highlight,
            // because OnBeforeSelect stops children from being selected.
            if (e.Node.Level != 0)
            {
                highlightedNode=e.Node;
                this.Refresh();
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Rectangle iRect = e.Bounds;
            Brush bgBrush = Brushes.White;

            // Nothing is drawn for a node with no visible area.
            if (iRect.Height == 0)
            {
                return;
            }

            if (e.Node.Level == 0)
            {
                bgBrush = m_headerColor;
            }

            // Runs on every node paint, so the edit button follows the selected row after
            // scrolling, expanding or collapsing.
            MoveEditButton();
            // Draw the background and node text for a selected node.
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected
                && (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
            {

                // Only a root can be selected, so this branch draws bold name text. The fill spans
                // the whole control width rather than just the text bounds.
                e.Graphics.FillRectangle(bgBrush, 0, e.Bounds.Y, this.Width, e.Bounds.Height);
                SizeF boldSizeF = e.Graphics.MeasureString(e.Node.Text, boldFont);

                if ((e.State & TreeNodeStates.Hot) != 0)
                {
                    // The text is centered vertically: with a 30-pixel row and 20-pixel text
                    // height, y = Bounds.Y + 5.
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, boldSizeF.Width), boldFont,
                        Brushes.Red, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - boldSizeF.Height) / 2);

                 
                }
                else
                {
                    e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, boldSizeF.Width), boldFont,
                        Brushes.Black, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - boldSizeF.Height) / 2);
                }
            }
            else if (e.Node == highlightedNode)
            {
                string formatedText = BranoRo.ConstVariable.FormatNumber(e.Node.Text);

                e.Graphics.FillRectangle(selectedColor, 0, e.Bounds.Y, this.Width, e.Bounds.Height);
                // The label is measured so that it ends at PhoneKeyIndentation; a 40-pixel-wide
                // label starts at x = 36.
                SizeF normalSizeF = e.Graphics.MeasureString(e.Node.Name, normalFont);

                e.Graphics.DrawString(e.Node.Name, normalFont, Brushes.Black,
                        PhoneKeyIndentation - normalSizeF.Width, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);

                e.Graphics.DrawString(formatedText, normalFont, Brushes.Black,
                    PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);
            }
            else//normal nodes
            {
                // Draw a hot tracked node.
                if ((e.State & TreeNodeStates.Hot) != 0)
                {
                    // Hot rows get the header fill for roots and white for children, then red text
                    // in the same layouts as the other branches.
                    e.Graphics.FillRectangle(bgBrush, 0, e.Bounds.Y, this.Width, e.Bounds.Height);
                    if (e.Node.Level == 0)//level0 node
                    {
                        SizeF boldSizeF = e.Graphics.MeasureString(e.Node.Text, boldFont);

                        e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, boldSizeF.Width), boldFont,
                            Brushes.Red, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - boldSizeF.Height) / 2);
                    }
                    else//level1 node 
                    {
                        string formatedText = BranoRo.ConstVariable.FormatNumber(e.Node.Text);
                        SizeF normalSizeF = e.Graphics.MeasureString(e.Node.Name, normalFont);

                        e.Graphics.DrawString(e.Node.Name, normalFont, Brushes.Red,
                            PhoneKeyIndentation - normalSizeF.Width, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);

                        e.Graphics.DrawString(formatedText, normalFont, Brushes.Red,
                            PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(bgBrush, 0, e.Bounds.Y, this.Width, e.Bounds.Height);
                    if (e.Node.Level == 0)//level0 node
                    {
                        SizeF boldSizeF = e.Graphics.MeasureString(e.Node.Text, boldFont);

                        e.Graphics.DrawString(TruncateDisplayName(e.Node.Text, e.Graphics, boldSizeF.Width), boldFont,
                            Brushes.Black, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - boldSizeF.Height) / 2);
                    }
                    else
                    {
                        string formatedText = BranoRo.ConstVariable.FormatNumber(e.Node.Text);
                        SizeF normalSizeF = e.Graphics.MeasureString(e.Node.Name, normalFont);

                        e.Graphics.DrawString(e.Node.Name, normalFont, Brushes.Black,
                         PhoneKeyIndentation - normalSizeF.Width, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);

                        e.Graphics.DrawString(formatedText, normalFont, Brushes.Black,
                            PhoneKeyIndentation + PhoneNumIndentation, e.Bounds.Y + (e.Bounds.Height - normalSizeF.Height) / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Drops one character at a time until the bold text measures at most 250 pixels, then
        /// appends "...". The width of "..." is not counted, so the result can reach slightly past
        /// 250. A name already within 250 is returned unchanged.
        /// </summary>
        private string TruncateDisplayName(string name, System.Drawing.Graphics g,float nameWidth)
        {
            bool showEllipsis = false;
            while (nameWidth > 250)
            {
                showEllipsis = true;
                name = name.Substring(0, name.Length - 1);

                nameWidth =  g.MeasureString(name, boldFont).Width;
            }

            if (showEllipsis)
            {
                name = name + "...";
            }
            return name;
        }
       
        protected override void WndProc(ref Message m)
        {
            // A left double-click normally toggles expansion. Here it reaches the base only when a
            // highlighted child sits under an expanded parent; otherwise it is dropped.
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                if (highlightedNode != null)
                {
                    // A number clicked or auto-selected has its contact as Parent; a contact node,
                    // or a number removed since, has none and takes no double-click.
                    if (highlightedNode.Parent != null && highlightedNode.Parent.IsExpanded)
                    {
                        base.WndProc(ref m);
                    }                  
                }              
            }
            else if (m.Msg == WM_HSCROLL)
            { 
                base.WndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        
        /// <summary>
        /// Configures the edit button once; its position and visibility are set later by
        /// MoveEditButton.
        /// </summary>
        private void CreateEditButton()
        {

            this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editButton.BackColor = System.Drawing.Color.LightGray;
            this.editButton.BackgroundImage = global::BranoRo.Properties.Resources.New_PhoneBookAdd_Off;
            this.editButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
            this.editButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
            this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editButton.ForeColor = System.Drawing.Color.White;
            this.editButton.Location = new System.Drawing.Point(0, 0);
            this.editButton.Margin = new System.Windows.Forms.Padding(0);
            this.editButton.MouseHoverImage = global::BranoRo.Properties.Resources.New_PhoneBookAdd_On;
            this.editButton.Name = "m_editBtn";
            this.editButton.Size = new System.Drawing.Size(40, 20);
            this.editButton.TabIndex = 0;
            this.editButton.Text = global::BranoRo.Properties.Resources.EditBtn;
            this.editButton.UseCompatibleTextRendering = true;
            this.editButton.UseVisualStyleBackColor = false;
            this.editButton.Click += new System.EventHandler(editButton_Click);

            Controls.Add(editButton);
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // Raises ClickEditButton with no arguments; nothing happens when no handler is
            // attached.
            if (ClickEditButtonEvent != null)
            {
                ClickEditButtonEvent();
            }
        }

        private void MoveEditButton()
        {
            if (Nodes.Count > 0)
            {
                // With nodes present but nothing selected, the button keeps its last position and
                // visibility.
                if (SelectedNode == null)
                {
                    return;
                }

                editButton.Visible = m_showEditButton;
                // Places the button 4 pixels from the right client edge, centered on the selected
                // row. In a 300-pixel-wide control, a 40x20 button on a 30-pixel row at Y 60 lands
                // at (256, 65).
                editButton.Location = new Point(
                    this.ClientRectangle.Width - editButton.Width-4,
                    SelectedNode.Bounds.Location.Y + (SelectedNode.Bounds.Height - editButton.Height) / 2);
            }
            else
            {
                editButton.Visible = false;
            }
        }

        //Child node could not be selected
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            // Selecting a child is cancelled and its parent is selected instead. That assignment
            // re-enters this method for a root, which goes through.
            if (e.Node.Level != 0)
            {
                e.Cancel = true;
                SelectedNode = e.Node.Parent;

            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        { 
            base.OnAfterSelect(e);
            // The highlight survives only if it is a child of the newly selected root; selecting a
            // different contact clears it.
            if (!e.Node.Nodes.Contains(highlightedNode))
            {
                highlightedNode = null;
            }
            this.Refresh();
        }
       
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhoneBookView
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Indent = 30;
            this.ItemHeight = 30;
            this.LineColor = System.Drawing.Color.Black;
            this.ShowLines = false;
            this.ResumeLayout(false);
        }
    }

    class NodeSorter : System.Collections.IComparer
{
     /// <summary>
     /// Compares by level only: a child passed as x reports greater, and a root reports equal, so
     /// names play no part in the order.
     /// </summary>
     public int Compare(object x, object y)
     {
        TreeNode tx = x as TreeNode;
        if (tx.Level > 0)
        {
            return 1;
        }
        return 0;
     }
}
}
