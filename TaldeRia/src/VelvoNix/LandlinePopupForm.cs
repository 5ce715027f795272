using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace VelvoNix
{
    /// <summary>
    /// Notification popup for incoming call and call waiting
    /// </summary>
    public partial class LandlinePopupForm : Form
    {
    
        public delegate void NoParameterMethod();
        public delegate void SenderMethod(object sender);
        private NoParameterMethod m_moveTopMethod;

        public SenderMethod Answer;
        public SenderMethod Flash;
        public SenderMethod Silent;
        public SenderMethod Drop;
        public SenderMethod SecondCallWaitingTimeOut;

        private bool m_canShowDropBtn;
        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="lineName"></param>
        /// <param name="flashBtnImage"></param>
        /// <param name="canShowDropBtn"></param>
        public LandlinePopupForm(string lineName, Bitmap flashBtnImage,bool canShowDropBtn)
        {

            this.InitializeComponent();
            m_moveTopMethod = new NoParameterMethod(MoveTop);
            m_lineLabel.Text = "(" + lineName + ")";
            m_flashBtn.BackgroundImage = flashBtnImage;
            m_flashBtn.MouseHoverImage = flashBtnImage;
            m_canShowDropBtn = canShowDropBtn;
        }

        /// <summary>
        /// Update message board
        /// </summary>
        /// <param name="text"></param>
        public void UpdateMySelf(String text)
        {
            m_messageBoard.Text = text;
        }

        public void EnableIncomingRingerBtn()
        {
            m_muteBtn.Visible = true;
        }

        public void DisableIncomingRingerBtn()
        {
            m_muteBtn.Visible = false;
        }

        /// <summary>
        /// Stop the auto close timer
        /// </summary>
        public void StopTimer()
        {
            m_autoCloseTimer.Enabled = false;
        }

        /// <summary>
        /// Call waiting
        /// </summary>
        /// <param name="text"></param>
        public void CallWaiting(String text, int top, int left)
        {
            m_messageBoard.Text = text;
            // Flash and mute sit at the same spot (200,72), so only one of them is made visible
            // here.
            m_flashBtn.Visible = true;
            m_TakeBtn.Visible = false;
            m_dropBtn.Visible = false;
            m_muteBtn.Visible = false;
            // Only call waiting arms the auto-close timer, which is 15 s in the designer.
            // ShowMySelf leaves the timer as it is.
            m_autoCloseTimer.Enabled = true;
            RunAnimation(top, left);
        }

        /// <summary>
        /// Show up into desktop
        /// </summary>
        /// <param name="text"></param>
        public void ShowMySelf(String text, int top,int left)
        {
            // The answer/flash swap happens only on first show, so a flash layout set by
            // CallWaiting survives later updates while the popup stays up.
            if (!this.Visible)
            {
                m_flashBtn.Visible = false;
                m_TakeBtn.Visible = true;
            }
            // Re-applied on every call, even when the popup is already visible.
            m_dropBtn.Visible = m_canShowDropBtn;
            m_messageBoard.Text = text;
            RunAnimation(top, left);
        }

        /// <summary>
        /// Run up animation
        /// </summary>
        private void RunAnimation(int top,int left)
        {

            // Only a hidden popup is placed and animated. While it is visible, new text shows in
            // place and no second sliding thread starts.
            if (!Visible)
            {
                Left = left;
                Top = top;
                Show();
                Activate();
                Thread slideThread = new Thread(new ThreadStart(MoveMySelf));
                slideThread.Start();           
              
             }
        }


        /// <summary>
        /// Move to top 
        /// </summary>
        private void MoveTop()
        {
            Top = Top - 6;
        }

        /// <summary>
        /// Run Animation
        /// </summary>
        private void MoveMySelf()
        {
            // The target is fixed once from the starting position, so the popup rises by exactly
            // its own height. With Height 132 and 6-pixel steps every 12 ms, that is 22 steps,
            // about a quarter of a second.
            int destinationTop = Top - Height;
            while (Top > destinationTop)
            {
                // This loop runs on a worker thread. Invoke marshals each step to the UI thread
                // that owns the window and waits until it is done.
                Invoke(m_moveTopMethod);
                Thread.Sleep(12);
            }
        }


        /// <summary>
        /// A close by the user is cancelled and the form only hidden, so Close() from the timer or
        /// the close button keeps this instance for the next call; an application exit or a
        /// shutdown closes it.
        /// </summary>
        private void LandlinePopupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = e.CloseReason == CloseReason.UserClosing;

        }

        /// <summary>
        /// Auto Close since Timing out
        /// </summary>
        private void m_autoCloseTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the timer cannot tick again while the callback runs. Close() then
            // only hides the form.
            m_autoCloseTimer.Enabled = false;
            if (SecondCallWaitingTimeOut != null)
            {
                SecondCallWaitingTimeOut(this);
            }
            Close();
        }

        private void m_closeBtn_Click(object sender, EventArgs e)
        {
            // Closed by the user: the auto-close timer must not hide the next call's popup.
            m_autoCloseTimer.Enabled = false;
            Close();
        }

        /// <summary>
        /// Take the incoming call
        /// </summary>
        private void m_TakeBtn_Click(object sender, EventArgs e)
        {
            // Each button stops the auto-close timer, so once the user has acted the popup is not
            // hidden and the timeout callback is not raised.
            m_autoCloseTimer.Enabled = false;
            if (Answer != null)
            {
                Answer(this);
            }
            m_messageBoard.Focus();
            panel2.Refresh();
        }

        /// <summary>
        /// Flash wait current call
        /// </summary>
        private void m_flashBtn_Click(object sender, EventArgs e)
        {
            m_autoCloseTimer.Enabled = false;
            if (Flash!=null)
            {
                Flash(this);
            }
        }

        /// <summary>
        /// Mute the incoming call
        /// </summary>
        private void m_muteBtn_Click(object sender, EventArgs e)
        {
            m_autoCloseTimer.Enabled = false;
            if (Silent != null)
            {
                Silent(this);
            }
        }

        /// <summary>
        /// Drop the incoming call
        /// </summary>
        private void m_dropBtn_Click(object sender, EventArgs e)
        {
            m_autoCloseTimer.Enabled = false;
            if (Drop != null)
            {
                Drop(this);
            }

        }
    }
}
