/*
 * Shows the voice-command popup as a borderless, topmost window in three states: an instruction
 * message, a list of matching contacts, or a calling message with a cancel button. Callers switch
 * state with ChangeToInstructionMode, SetPhoneContact or CallingIdentify, and each one toggles the
 * visibility of the same panels. Picking a number raises GetPhoneNumber, and the cancel button
 * invokes CancelVR. Pressing the mouse on any panel or label lets the user drag the window.
 */
using System;
using System.Windows.Forms;
using VelvoNix.ButtonCtrl;
using BranoRo.Properties;

namespace VelvoNix
{
    public partial class VRMessageForm : Form
    {
        public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);
        private GetPhoneNumberEventHandler _getPhoneNumberEventHandler;
        /// <summary>
        /// Handlers are kept in _getPhoneNumberEventHandler, which the double-click handler invokes
        /// directly with the number text and the contact name.
        /// </summary>
        public event GetPhoneNumberEventHandler GetPhoneNumber
        {
            add { _getPhoneNumberEventHandler = (GetPhoneNumberEventHandler)Delegate.Combine(_getPhoneNumberEventHandler, value); }
            remove { _getPhoneNumberEventHandler = (GetPhoneNumberEventHandler)Delegate.Remove(_getPhoneNumberEventHandler, value); }
        }
        
        public delegate void NoParameterMethod();
        /// <summary>
        /// Invoked after the form hides when the cancel button is clicked; if it is null, the click
        /// only hides the form.
        /// </summary>
        public NoParameterMethod CancelVR;

        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press as one on a title bar,
        /// which this form lacks.
        /// </summary>
        public const Int32 WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_LBUTTONDOWN = 0x201;

        public VRMessageForm()
        {
            InitializeComponent();
            m_phoneBookView.HideEditButton();
        }

        /// <summary>
        /// Resets WindowState so a minimized or maximized popup shows normally, then shows only the
        /// initial message, filled from a resource format with two resource strings.
        /// </summary>
        public void ChangeToInstructionMode()
        {
            WindowState = FormWindowState.Normal;
            m_instructionPanel.Visible = true;
            m_selectionPanel.Visible = false;
            m_listBot.Visible = false;
            m_listTop.Visible = false;
            m_cancelDialing.Visible = false;
            m_helpInfoLabel.Visible = false;
            m_phoneCallingMessage.Visible = false;
            m_initialMessage.Text = string.Format(Resources.VR_Message_Form_Initial_Message, Resources.VRStrWhatCanISay, Resources.VRStrCancel);
            m_initialMessage.Visible = true;
        }
        /// <summary>
        /// Rebuilds the contact tree from the database rows for names. Each row gives column 0 as
        /// the node tag and column 1 as the shown name. Columns 4, 3, 2 and 5 become mobile,
        /// office, home and other child nodes, and an empty column adds no child.
        /// </summary>
        public void SetPhoneContact(string[] names)
        {
            System.Collections.Generic.List<TreeNode> nodes = new System.Collections.Generic.List<TreeNode>();
            m_phoneBookView.Nodes.Clear();
            System.Data.DataTable dataTable = MDBController.GetPhoneContactByNames(names);

            TreeNode contactNode;
            foreach (System.Data.DataRow rowData in dataTable.Rows)
            {
                contactNode = new TreeNode();
                contactNode.Tag = rowData[0].ToString();
                contactNode.Text = rowData[1].ToString();
                
                if (!string.IsNullOrEmpty(rowData[4].ToString()))
                {
                    contactNode.Nodes.Add(Resources.PhoneNodeMobile, rowData[4].ToString());
                }

                if (!string.IsNullOrEmpty(rowData[3].ToString()))
                {
                    contactNode.Nodes.Add(Resources.PhoneNodeOffice, rowData[3].ToString());
                }

                if (!string.IsNullOrEmpty(rowData[2].ToString()))
                {
                    contactNode.Nodes.Add(Resources.PhoneNodeHome, rowData[2].ToString());
                }

                if (!string.IsNullOrEmpty(rowData[5].ToString()))
                {
                    contactNode.Nodes.Add(Resources.PhoneNodeOther, rowData[5].ToString());
                }
                // Expanded so the numbers show; the BeforeCollapse handler keeps them that way.
                contactNode.ExpandAll();
                nodes.Add(contactNode);
            }
            // Only rows whose name equals one of names, ignoring case, are added to the view, and
            // each name adds at most its first match.
            foreach (string contactName in names)
            {
                foreach (var node  in nodes)
                {
                    if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_phoneBookView.Nodes.Add(node);
                        break;
                    }
                }
            }
            // With two or more contacts the count is formatted into the message, one contact gets
            // a fixed message, and none gives an empty label.
            if (m_phoneBookView.Nodes.Count > 1)
            {
                m_messageLabel.Text = string.Format(Resources.VRPopupFormMessage1,m_phoneBookView.Nodes.Count.ToString());
            }
            else if (m_phoneBookView.Nodes.Count == 1)
            {
                m_messageLabel.Text =Resources.VRPopupFormMessage2;
            }
            else
            {
                m_messageLabel.Text = string.Empty;
            }
            // The view does not scroll, so it is sized to its contacts. For two contacts the view
            // is 300 high, the panel 350, and the instruction label sits at 24 + 300 + 12 = 336.
            m_phoneBookView.Height = 150 * m_phoneBookView.Nodes.Count;
            m_selectionPanel.Height = m_phoneBookView.Height + 50;
            m_instructionLabel.Top = m_phoneBookView.Top + m_phoneBookView.Height + 12;
            m_instructionPanel.Visible = false;
            m_listBot.Visible = true;
            m_selectionPanel.Visible = true;
            m_listTop.Visible = true;
        }

        public void CallingIdentify(string message)
        {
            m_initialMessage.Visible = false;
            m_phoneCallingMessage.Visible = true;
            m_phoneCallingMessage.Text = message;
            m_instructionPanel.Visible = true;
            m_selectionPanel.Visible = false;
            m_listBot.Visible = false;
            m_listTop.Visible = false;
            m_cancelDialing.Visible = true;
            m_helpInfoLabel.Visible = true;
            // Restores the designer height of the instruction panel.
            m_instructionPanel.Height = 184;
        }

        private void m_phoneBookView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only child nodes, which hold phone numbers, raise the event; double-clicking a
            // contact name at level 0 does nothing.
            if (e.Node.Level != 0 && _getPhoneNumberEventHandler !=null)
            {
                _getPhoneNumberEventHandler(e.Node.Text,e.Node.Parent.Text);
            }
        }

        private void VRMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user only hides the form, so the same instance and its controls are
            // reused for the next voice command; an application exit or a shutdown closes it.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            Hide();
        }

        private void m_instructionPanel_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            // Passing the caption hit-test to the default window procedure starts a native window
            // drag.
            Message m = Message.Create(Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
            base.WndProc(ref m);
        }

        private void m_cancelDialing_Click(object sender, EventArgs e)
        {
            Hide();
            if (CancelVR!=null)
            {
                CancelVR();
            }
        }

        private void m_closeBtn_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void m_phoneBookView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Every collapse is cancelled, so the contact nodes stay expanded.
            e.Cancel = true;
        }
    }
}
