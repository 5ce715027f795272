/*
 * Connects a Lync client to a soft-phone control and turns the audio state of its conversations
 * into a status text and base-class events. InitLync attaches handlers to client state changes, to
 * conversations being added or removed, and to each conversation's audio modality and action
 * availability. Those handlers choose m_CurrentConversation from GetCallList and call SetControl,
 * which runs on the UI thread through Invoke, rewrites the pending message and raises events such
 * as OnCallStarted or OnIncomingCallRinging. The pending message is both the display text and the
 * shared state: getControlStatus and the handlers read it back by substring to decide what has
 * already been reported. Hold, ResumeCall, Take and DTMF act on m_CurrentConversation, Drop acts
 * on every call, and disabling the control detaches the handlers until InitLync runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Device;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using VelvoNix;
using BranoRo;
using BranoRo.Properties;

namespace VelvoNix
{
	/// <summary>
	/// Lync IM control for the soft phone
	/// </summary>
	public class LyncIMControl : IMControl
	{
		#region DECLARE VIRABLE
		/// <summary>
		/// Owns the call-end timer, so Dispose releases the timer along with the container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_LyncStateLabel;
		/// <summary>
		/// Single-shot delay: SetControl starts it after showing the call-ended text, and its tick
		/// restores the sign-in text and then disables it.
		/// </summary>
		private System.Windows.Forms.Timer timerCallEnd;
		private LyncClient m_LyncClient;

		/// <summary>
		/// Stops repeated label clicks from starting more than one polling thread; the UI thread
		/// sets it and the polling thread clears it.
		/// </summary>
		private bool m_isSigningIn = false;
		/// <summary>
		/// The text that OnMessageUpdate listeners read. getControlStatus and the event handlers
		/// decide state by testing it for resource substrings, so its first line effectively
		/// encodes the call state.
		/// </summary>
		private string m_pendingMessage;
		/// <summary>
		/// The conversation that the call actions target and that SetControl describes; it can be
		/// null when no call is tracked.
		/// </summary>
		private Conversation m_CurrentConversation;
		private Automation m_Automation;
		/// <summary>
		/// Digits shared between SendDTMF and DialDTMF; every access in this class happens under
		/// lock(this).
		/// </summary>
		private string m_dtmf;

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
			this.m_LyncStateLabel = new System.Windows.Forms.Label();
			this.timerCallEnd = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// m_LyncStateLabel
			// 
			this.m_LyncStateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_LyncStateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_LyncStateLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_LyncStateLabel.ForeColor = System.Drawing.Color.Black;
			this.m_LyncStateLabel.Location = new System.Drawing.Point(0, 0);
			this.m_LyncStateLabel.Name = "m_LyncStateLabel";
			this.m_LyncStateLabel.Size = new System.Drawing.Size(185, 72);
			this.m_LyncStateLabel.TabIndex = 1;
			this.m_LyncStateLabel.Text = "LYNC State";
			this.m_LyncStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_LyncStateLabel.Click += new System.EventHandler(this.m_LyncStateLabel_Click);
			// 
			// timerCallEnd
			// 
			this.timerCallEnd.Interval = 2000;
			this.timerCallEnd.Tick += new System.EventHandler(this.timerCallEnd_Tick);
			// 
			// LyncIMControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_LyncStateLabel);
			this.Name = "LyncIMControl";
			this.Load += new System.EventHandler(this.LyncIMControl_Load);
			this.EnabledChanged += new System.EventHandler(this.LyncIMControl_EnabledChanged);
			this.ResumeLayout(false);
		}

		public override IMControl.ControlStatus IMControlStatus
		{
			get
			{
				return getControlStatus();
			}

		}
		/// <summary>
		/// Get the control status from the pending message
		/// </summary>
		/// <returns>ControlStatus</returns>
		private ControlStatus getControlStatus()
		{
			// The checks run in order and the first match wins, so if one resource string appears
			// inside another message, the earlier branch takes precedence. A message that matches
			// none of them gives INVALID.
			if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneNotInstalled))
			{
				return ControlStatus.NOT_INSTALL;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedOut))
			{
				return ControlStatus.LOGOUT;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedIn) ||
				m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneCallEnded))
			{
				return ControlStatus.IDLE;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneOnHold))
			{
				return ControlStatus.ONHOLD;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_CALLING))
			{
				return ControlStatus.CALING;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneIncomingCall))
			{
				return ControlStatus.RINGING;
			}
			else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_ON_CALL) ||
				m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneConferenceCall))
			{
				return ControlStatus.ONCALL;
			}
			else
			{
				return ControlStatus.INVALID;
			}
		}

		/// <summary>
		/// Get/Set the massage to message board
		/// </summary>
		public override string MessageBoard
		{
			get { return m_LyncStateLabel.Text; }
			// Changes only the label. It does not touch the pending message and raises no event.
			set { m_LyncStateLabel.Text = value; }
		}


		public override string PendingMessage
		{
			get
			{
				return m_pendingMessage;
			}
			set
			{
				// Writing here skips UpdateMessage, so OnMessageUpdate is not raised for this
				// change.
				m_pendingMessage = value;
			}
		}

		public object CurrentObject
		{
			get
			{
				return m_CurrentConversation;
			}
		}

		/// <summary>
		/// Call pstn status
		/// </summary>
		public override string CallPstnStatus
		{
			get
			{
				return m_CallPstnStatus;
			}
		}
		/// <summary>
		/// "failure" after a call that could not be started, empty after one that started.
		/// </summary>
		private string m_CallPstnStatus = string.Empty;
		/// <summary>
		/// Conversations that went active with AddParticipants unavailable. SetControl treats these
		/// as held from the far end and overrides the pending message with the on-hold text for
		/// them.
		/// </summary>
		private List<Conversation> remoteHoldConversationList = new List<Conversation>();
		#endregion

		#region IM Control Methods
		public LyncIMControl()
		{
			InitializeComponent();

			// Starts the message as a non-null string so the Contains and Equals checks in the
			// handlers can run before any status is set.
			m_pendingMessage = string.Empty;
		}

		private void LyncIMControl_Load(object sender, EventArgs e)
		{
			// The client is connected only when it is installed and the control is enabled;
			// otherwise RefreshVisualAlert sets the not-installed text or clears the message.
			if (IsLyncInstalled() && this.Enabled)
			{
				InitLync();
			}
			else
			{
				RefreshVisualAlert();
			}

			// OnReady is raised in both cases, after the connection attempt has finished.
			if (OnReady != null)
			{
				OnReady(this);
			}

			if (!this.Enabled)
			{
				UpdateMessage(string.Empty);
			}
		}


		private void LyncIMControl_EnabledChanged(object sender, EventArgs e)
		{
			if (this.Enabled)
			{
				InitLync();
			}
			else
			{
                // Disabling detaches this control's handlers from the client and its conversations
                // and clears the message. Enabling attaches them again through InitLync. Without a
                // client (none installed or running) there is nothing to detach.
                if (m_LyncClient != null)
                {
                    m_LyncClient.StateChanged -= m_LyncClient_StateChanged;
                    m_LyncClient.ConversationManager.ConversationAdded -= ConversationManager_ConversationAdded;
                    m_LyncClient.ConversationManager.ConversationRemoved -= ConversationManager_ConversationRemoved;

                    foreach (Conversation item in m_LyncClient.ConversationManager.Conversations)
                    {
                        item.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged -= LyncIMControl_ModalityStateChanged;
                        item.ActionAvailabilityChanged -= Conversation_ActionAvailabilityChanged;
                    }
                }

				UpdateMessage(string.Empty);
			}
		}

		/// <summary>
		/// Reads the display name of participant index 1 and returns an empty string when there are
		/// fewer than two participants or the lookup throws. Callers store the result in Tag just
		/// before raising an event, so listeners can read the other party's name.
		/// </summary>
		private string GetContactName(Conversation conversation)
		{
			string contactName = string.Empty;
			if (conversation != null && conversation.Participants != null && conversation.Participants.Count > 1)
			{
				try
				{
					contactName = conversation.Participants[1].Contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
				}
				catch (Exception)
				{
				}
			}

			return contactName;
		}

		/// <summary>
		/// Init Lync client and capture basic events
		/// </summary>
		public void InitLync()
		{
			// Clears any name left in Tag from an earlier event.
			Tag = string.Empty;
			m_LyncClient = GetLyncClient();

			// Without a client, the control shows the logged-out text, raises OnLogout and returns
			// without attaching any handlers.
			if (m_LyncClient == null)
			{
				UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedOut);

				if (OnLogout != null)
				{
					OnLogout(this);
				}

				return;
			}


			// Shows the sign-in state before the handlers are attached; for SignedIn this can also
			// raise OnImControlAvailable.
			SetControl(m_LyncClient.State);

			m_LyncClient.StateChanged += m_LyncClient_StateChanged;

			m_LyncClient.ConversationManager.ConversationAdded += ConversationManager_ConversationAdded;
			m_LyncClient.ConversationManager.ConversationRemoved += ConversationManager_ConversationRemoved;

			// Conversations that already exist get their handlers here; conversations created
			// later get them in ConversationManager_ConversationAdded.
			foreach (Conversation item in m_LyncClient.ConversationManager.Conversations)
			{
                item.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += LyncIMControl_ModalityStateChanged;
				item.ActionAvailabilityChanged += Conversation_ActionAvailabilityChanged;
			}
		}


		/// <summary>
		/// Completes an asynchronous shutdown that was started with this method as its callback.
		/// </summary>
		private void shutdowncallback(IAsyncResult ar)
		{

			if (ar.IsCompleted)
			{
				m_LyncClient.EndShutdown(ar);
			}
		}

		/// <summary>
		/// Init lync client
		/// </summary>
		/// <returns></returns>
		private LyncClient GetLyncClient()
		{
			LyncClient client = null;

			try
			{
				// Returns null when IsBothTwoVersionInstalled is true, when GetClient throws, or
				// when the client's Capabilities value cast to int is -1.
				if (!IsBothTwoVersionInstalled())
				{
					client = LyncClient.GetClient();
					client = ((int)client.Capabilities == -1) ? null : client;
				}
			}
			catch (Exception)
			{
				client = null;
			}

			return client;
		}

		/// <summary>
		/// Conversation removed event handler
		/// </summary>
		private void ConversationManager_ConversationRemoved(object sender, ConversationManagerEventArgs data)
		{
			// The list is built after the removal, so it holds only the calls that remain.
			List<Conversation> callList = GetCallList();

			// Skips the end events when the call-ended text is already showing, so the same
			// hang-up is not reported twice.
			if (!PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneCallEnded))
			{
				Tag = GetContactName(data.Conversation);

				if (callList.Count < 1)
				{
					// With no calls left, a conversation removed while the incoming text is
					// showing counts as refused. Any other removal counts as a call end, unless
					// the message still shows the signed-in text.
					if (PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneIncomingCall))
					{
						if (OnIncomingCallRefused != null && callList.Count == 0)
						{
							OnIncomingCallRefused(this);
						}
					}
					else if (OnCallEnded != null &&
						!PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedIn))
					{
						OnCallEnded(this);
					}
				}
			}

            // A conversation whose audio is already Disconnected returns here, leaving the current
            // conversation and the display unchanged.
            if (data.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Disconnected)
			{
				return;
			}

			if (callList.Count == 0)
			{
				m_CurrentConversation = null;
			}
			else
			{
				m_CurrentConversation = callList[0];
			}

			SetControl();
		}

		/// <summary>
		/// Conversation added event handler
		/// </summary>
		private void ConversationManager_ConversationAdded(object sender, ConversationManagerEventArgs data)
		{
            // Attaches the handlers first, so later audio changes of the new conversation reach
            // LyncIMControl_ModalityStateChanged.
            data.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += LyncIMControl_ModalityStateChanged;
			data.Conversation.ActionAvailabilityChanged += Conversation_ActionAvailabilityChanged;

			List<Conversation> callList = GetCallList();

			// The current conversation changes only when some call is live; a new conversation
			// without live audio leaves it as it was.
			if (callList.Count != 0)
			{
				m_CurrentConversation = callList[0];
			}
		}

		private void Conversation_ActionAvailabilityChanged(object sender, ConversationActionAvailabilityEventArgs e)
		{
			Conversation conversation = sender as Conversation;
            // IM invitations and moments with no live call are ignored.
            if (conversation.Modalities[ModalityTypes.InstantMessage].State == ModalityState.Notified)
			{
				return;
			}

			if (GetCallList().Count == 0)
			{
				return;
			}

            if (conversation.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Notified)
			{
				// Remote-hold tracking: when AddParticipants becomes unavailable on an Active
				// conversation, the conversation is listed; when it becomes available again, the
				// conversation is removed.
				if (conversation.State == ConversationState.Active && e.Action == ConversationAction.AddParticipants)
				{
					if (!e.IsAvailable)
					{
						if (!remoteHoldConversationList.Contains(conversation))
						{
							remoteHoldConversationList.Add(conversation);
						}
					}
					else if (remoteHoldConversationList.Contains(conversation))
					{
						remoteHoldConversationList.Remove(conversation);
					}
				}

				// A conversation that has Terminated with its audio Disconnected, and
				// AddParticipants available again, is reported as an expired incoming call, but
				// only if no other call remains.
				if (conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Disconnected && conversation.State == ConversationState.Terminated && e.Action == ConversationAction.AddParticipants && e.IsAvailable)
				{
					List<Conversation> callList = GetCallList();
					if (OnIncomingCallExpired != null && callList.Count == 0)
					{
						Tag = GetContactName(conversation);
						OnIncomingCallExpired(this);
					}
				}
			}
			SetControl();
		}

		/// <summary>
		/// Lync Modality State Changed Events Handler
		/// <para>You can get known what action happen:</para> 
		/// <para>Answer a new call/ finish/decline/auto reject a call/ hang up a established call</para>
		/// </summary>
		private void LyncIMControl_ModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
		{
			// Lync raises this event on another thread, so the handler calls itself again on the
			// UI thread and returns. An exception from Invoke is discarded and the event is lost.
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new EventHandler<ModalityStateChangedEventArgs>(LyncIMControl_ModalityStateChanged), new object[] { sender, e });
				}
				catch (Exception)
				{
				}
				return;
			}

			AVModality modality = sender as AVModality;
			Conversation conversation = modality.Conversation;

			List<Conversation> callList = GetCallList();

			// When audio disconnects and no call remains, an old state of Notified means the call
			// rang and was never answered, so it is reported as refused; any other old state is
			// reported as a call end.
			if (e.NewState == ModalityState.Disconnected)
			{
                if (callList.Count == 0)
				{
					if (e.OldState != ModalityState.Notified)
					{
						if (OnCallEnded != null)
						{
							Tag = GetContactName(conversation);
							OnCallEnded(this);
						}
					}
					else
					{
						if (OnIncomingCallRefused != null)
						{
							Tag = GetContactName(conversation);
							OnIncomingCallRefused(this);
						}
					}
				}

				if (callList.Count == 0)
				{
					m_CurrentConversation = null;
				}
				else
				{
					m_CurrentConversation = callList[0];
				}
			}

			// Switches on the conversation's current audio state, not on e.NewState. A
			// conversation that is ringing or connecting becomes the current one.
			switch (conversation.Modalities[ModalityTypes.AudioVideo].State)
			{
				case ModalityState.Connecting:

				case ModalityState.Notified:
					m_CurrentConversation = conversation;
					break;
			}

			// Connected and Disconnected also make this conversation current, overriding the
			// choice above. For a hang-up, SetControl therefore takes its Disconnected branch,
			// which moves the display to a call that is still connected.
			if (e.NewState == ModalityState.Connected || e.NewState == ModalityState.Disconnected)
			{
				m_CurrentConversation = conversation;
			}

			SetControl();
		}

        /// <summary>
        /// Client state changes are ignored while any call is live, so a sign-out notice never
        /// replaces the display of a call in progress.
        /// </summary>
        private void m_LyncClient_StateChanged(object sender, ClientStateChangedEventArgs e)
		{
			List<Conversation> callList = GetCallList();

            if (callList.Count != 0)
			{
				return;
			}

			if (e.NewState == ClientState.SignedOut && OnLogout != null)
			{
				OnLogout(this);
			}

			SetControl(e.NewState);
		}

		/// <summary>
		/// Get the list of active calls
		/// </summary>
		/// <returns></returns>
		private List<Conversation> GetCallList()
		{
			// Returns conversations whose audio is in a live state. Invalid, Disconnected, any
			// state not listed and conversations without audio are left out. With no client, or
			// with DelegatorClients null, the list is empty.
			List<Conversation> list = new List<Conversation>();
			if (m_LyncClient == null)
			{
				return list;
			}
			if (m_LyncClient.DelegatorClients == null)
			{
				return list;
			}

			foreach (Conversation item in m_LyncClient.ConversationManager.Conversations)
			{
                if (item.Modalities[ModalityTypes.AudioVideo] != null)
				{
                    ModalityState state = item.Modalities[ModalityTypes.AudioVideo].State;
					switch (state)
					{
						case ModalityState.Invalid:
						case ModalityState.Disconnected:
							break;
						case ModalityState.Connecting:
						case ModalityState.Notified:
						case ModalityState.Joining:
						case ModalityState.ConnectingToCaller:
						case ModalityState.Connected:
						case ModalityState.Suspended:
						case ModalityState.OnHold:
						case ModalityState.Forwarding:
						case ModalityState.Transferring:
							list.Add(item);
							break;
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Set the status message.
		/// </summary>
		/// <param name="state"></param>
		private void SetControl(ClientState state)
		{
			// SignedIn shows the signed-in text only when OnImControlAvailable has a subscriber;
			// otherwise the message stays as it was. Every other state shows the logged-out text.
			// Invoke needs the control's window handle.
			string text = string.Empty;
			switch (state)
			{
				case ClientState.SignedIn:
					text = Resources.SoftPhoneLoggedIn;
					if (OnImControlAvailable != null)
					{
						Invoke(new MethodInvoker(() =>
						{
							UpdateMessage(text);
						}));
						OnImControlAvailable(this);
					}
					break;
				case ClientState.SignedOut:
				case ClientState.SigningIn:
				case ClientState.SigningOut:
				case ClientState.Uninitialized:
				default:
					text = Resources.SoftPhoneLoggedOut;
					Invoke(new MethodInvoker(() =>
					{
						UpdateMessage(text);
					}));
					break;
			}
		}

		private void timerCallEnd_Tick(object sender, EventArgs e)
		{
			// Runs two seconds after the call-ended text was shown and brings back the text for
			// the client's current sign-in state.
			SetControl(m_LyncClient.State);
			timerCallEnd.Enabled = false;
		}


		private void m_LyncStateLabel_Click(object sender, EventArgs e)
		{
			// Launches the client. If none can be reached yet, a background thread polls until one
			// appears.
			StartIM();
			if (GetLyncClient() == null && !m_isSigningIn)
			{
				m_isSigningIn = true;
				Thread thread = new Thread(new ThreadStart(GetLyncClientProcess));
				thread.Start();
			}
		}

		/// <summary>
		/// Polls about every two seconds. count runs from 30 down to 0, so GetLyncClient is called
		/// at most 31 times with 30 sleeps, roughly a minute. InitLync then runs on the UI thread
		/// whether or not a client appeared; if none did, it shows the logged-out text.
		/// </summary>
		private void GetLyncClientProcess()
		{
			int count = 30;
			while (GetLyncClient() == null)
			{
				if (count == 0) { break; }
				count--;
				Thread.Sleep(2000);
			}
			m_isSigningIn = false;

			this.Invoke(new MethodInvoker(delegate
			{
				InitLync();
			}));
		}

		/// <summary>
		/// Set the control (buttons) status and pending massage.
		/// </summary>
		private void SetControl()
		{
			// The call list is built on the calling thread; the rest of the work runs on the UI
			// thread.
			List<Conversation> callList = GetCallList();

			Invoke(new MethodInvoker(() =>
			{
				timerCallEnd.Enabled = false;

				// No calls and no signed-in text means a call has just ended. The control shows
				// the call-ended text and starts the timer, so the signed-in text returns after
				// 2000 ms.
				if (callList.Count == 0 && !m_pendingMessage.Equals(BranoRo.Properties.Resources.SoftPhoneLoggedIn, StringComparison.InvariantCultureIgnoreCase))
				{
					UpdateMessage(BranoRo.Properties.Resources.SoftPhoneCallEnded);
					timerCallEnd.Enabled = true;
					return;
				}

				if (m_CurrentConversation == null)
					return;

                if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo] == null)
					return;

				bool isPolycom = false;
				string text = string.Empty;
				string idText = string.Empty;
				// For a Polycom conversation the name comes from the target participant property,
				// and isPolycom changes the wording to conference text. A readable participant at
				// index 1 still overrides that name.
				if (m_CurrentConversation.Properties[ConversationProperty.IsPolycomExtensions] != null)
				{
					Contact anotherEnd = m_CurrentConversation.Properties[ConversationProperty.TargetParticipantUri] as Contact;

					if (anotherEnd != null)
					{

						text = anotherEnd.GetContactInformation(ContactInformationType.DisplayName).ToString();
						idText = anotherEnd.Uri;
					}
					isPolycom = true;
				}

				if (m_CurrentConversation.Participants.Count > 1)
				{
					try
					{
						text = m_CurrentConversation.Participants[1].Contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
						idText = m_CurrentConversation.Participants[1].Contact.Uri;
					}
					catch (Exception)
					{

					}

				}

				bool isCalling = false;
				// If the far-end URI contains the number passed to Call and a name and type were
				// given, the display shows that name and type. For example, a call to "1234" to a
				// URI of "tel:+11234" shows name and type.
				if (CurrentCallPhoneNumber != null)
				{
					if (idText.Contains(CurrentCallPhoneNumber.Number) && !string.IsNullOrEmpty(CurrentCallPhoneNumber.Name) && !string.IsNullOrEmpty(CurrentCallPhoneNumber.Type))
					{
						isCalling = true;
					}
				}
				if (isCalling)
				{
					text = string.Format("{0}\n{1}", CurrentCallPhoneNumber.Name, CurrentCallPhoneNumber.Type);
				}
				else
				{
					// At this point text ends in "\n". The .NET "$" anchor also matches before a
					// final newline, so "+4412\n" passes the digits check and FormatNumber
					// receives "4412\n".
					text = string.Format("{0}\n", text);

					if (text.StartsWith("+"))
					{
						string originalText = text.Substring(1);
						if (Regex.IsMatch(originalText, @"^[0-9]*$"))
						{
							text = "+" + ConstVariable.FormatNumber(originalText);
						}
					}
				}

                switch (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State)
				{
                    // The incoming text is shown once per ring and only when there is at most one
                    // call, so a second caller does not replace the display of a call in progress.
                    case ModalityState.Notified:
						if (!PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneIncomingCall))
						{
							List<Conversation> callList2 = GetCallList();
							if (callList2.Count <= 1)
							{
								UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneIncomingCall, text));
								if (OnIncomingCallRinging != null)
								{
									OnIncomingCallRinging(this);
								}
							}
						}

						break;
                    // The calling text is shown once, and only for a non-Polycom conversation that
                    // does not have exactly one participant, while fewer than two calls exist.
                    case ModalityState.Connecting:
						List<Conversation> callList3 = GetCallList();
						if (!isPolycom && m_CurrentConversation.Participants.Count != 1 && callList3.Count < 2)
						{
							if (!PendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_CALLING))
							{
								UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_CALLING, text));

								if (OnOutgoingCallRouting != null)
								{
									OnOutgoingCallRouting(this);
								}
							}

						}

						break;
                    case ModalityState.Connected:
						// Captures the message before it is rewritten, so OnCallStarted fires only
						// on the first change to the on-call or conference text, not on each later
						// refresh.
						string curPendingMessage = PendingMessage;
						if (isPolycom)
						{
							if (!curPendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneConferenceCall))
							{

								UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneConferenceCall, text));
							}

						}
						else
						{
							UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, text));
						}

						if (OnCallStarted != null && !curPendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_ON_CALL) &&
							!curPendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneConferenceCall))
						{
							Tag = GetContactName(m_CurrentConversation);
							OnCallStarted(this);
						}
						break;
                    // The on-hold text is written directly to the pending message, without an
                    // event, so listeners last saw the on-call text. If another call is connected,
                    // UpdateMessage then shows that call instead.
                    case ModalityState.OnHold:
                        if (PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedIn))
						{
							UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, text));
						}
						m_pendingMessage = string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneOnHold, text);

						if (!isPolycom)
						{
							foreach (Conversation conversation in callList)
							{
                                ModalityState state = conversation.Modalities[ModalityTypes.AudioVideo].State;
								if (state == ModalityState.Connected)
								{
									Contact anotherEnd = conversation.Properties[ConversationProperty.TargetParticipantUri] as Contact;
									if (anotherEnd != null)
									{
										string msg = anotherEnd.GetContactInformation(ContactInformationType.DisplayName).ToString();
										UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, msg));
										break;
									}
								}
							}
						}
						break;
                    case ModalityState.Disconnected:
						// When the current call dropped but others remain, the first Connected
						// call with a target contact becomes current and is shown. If there is
						// none, the first remaining call becomes current and the state is left as
						// on-hold.
						if (callList.Count > 0)
						{
							bool noneFound = true;
							foreach (Conversation conversation in callList)
							{
                                ModalityState state = conversation.Modalities[ModalityTypes.AudioVideo].State;
								if (state == ModalityState.Connected)
								{
									Contact anotherEnd = conversation.Properties[ConversationProperty.TargetParticipantUri] as Contact;
									if (anotherEnd != null)
									{
										string msg = anotherEnd.GetContactInformation(ContactInformationType.DisplayName).ToString();
										UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, msg));
										noneFound = false;
										m_CurrentConversation = conversation;
										break;
									}
								}
							}

							if (noneFound)
							{
								UpdateMessage(string.Format("\n{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, ""));
								m_CurrentConversation = callList[0];
								m_pendingMessage = string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneOnHold, "");
							}
						}
						break;
					case ModalityState.Invalid:
						break;
					case ModalityState.Forwarding:
						break;
					case ModalityState.Transferring:
					default:
						break;
				}

                // Runs after the switch, so remote hold overrides whatever state text the switch
                // set, but raises no event.
                if (remoteHoldConversationList.Contains(m_CurrentConversation) && !isPolycom)
                {
                    m_pendingMessage = string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneOnHold, text);
                }
			}));

			// Invalidate runs after the synchronous Invoke has returned.
			Invalidate();
		}

		/// <summary>
		/// Envent: StatusChanged(sender = Call Status updated to PendingMessage)
		/// </summary>
		private void UpdateMessage(string value)
		{
			// Every path that should notify listeners goes through here; direct writes to
			// m_pendingMessage do not notify.
			m_pendingMessage = value;
			if (OnMessageUpdate != null)
			{
				OnMessageUpdate(this);
			}
		}
		/// <summary>
		/// Modality call back event handler
		/// </summary>
		private void ModalityCallback(IAsyncResult ar)
		{
			// The async state is an array of the AVModality and an operation tag, and the tag
			// picks the End call that matches the Begin call. Hold, ResumeCall and Drop pass HOLD,
			// RETRIEVE and DISCONNECT. Failures are discarded.
			Object[] array = ar.AsyncState as object[];
			try
			{
				if (ar.IsCompleted)
				{

					if (array[1].ToString() == "RETRIEVE")
					{
						(array[0] as AVModality).EndRetrieve(ar);
					}
					if (array[1].ToString() == "HOLD")
					{
						(array[0] as AVModality).EndHold(ar);
					}
					if (array[1].ToString() == "CONNECT")
					{
						(array[0] as AVModality).EndConnect(ar);
					}
					if (array[1].ToString() == "FORWARD")
					{
						(array[0] as AVModality).EndForward(ar);
					}
					if (array[1].ToString() == "DISCONNECT")
					{
						(array[0] as AVModality).EndDisconnect(ar);
					}

				}
			}
			catch (Exception)
			{
			}

		}
		#endregion

		#region Options Methods

		public override void Mute()
		{
			base.Mute();
		}

		/// <summary>
		/// Hold the current call
		/// </summary>
		public override void Hold()
		{
			base.Hold();
			if (m_CurrentConversation != null)
			{
				try
				{
                    // Only a Connected call is put on hold; in any other state the request does
                    // nothing.
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
					{
						object[] asyncState = new object[] { m_CurrentConversation.Modalities[ModalityTypes.AudioVideo], "HOLD" };
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].BeginHold(new AsyncCallback(ModalityCallback), asyncState);
					}

				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Take off hold status
		/// </summary>
		public override void ResumeCall()
		{
			base.ResumeCall();

			if (m_CurrentConversation != null)
			{
				try
				{
                    // Only a call that is OnHold is retrieved.
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
					{
						object[] asyncState = new object[] { m_CurrentConversation.Modalities[ModalityTypes.AudioVideo], "RETRIEVE" };
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].BeginRetrieve(new AsyncCallback(ModalityCallback), asyncState);
					}

				}
				catch
				{

				}
			}
		}
		/// <summary>
		/// Re-trigger playback by switching the active audio device away and back
		/// </summary>
		public override void ReTriggerPlayBack()
		{
			base.ReTriggerPlayBack();
			// Switches to the first device whose name differs from the active one and then back to
			// the saved device object. With a single device, the active device is simply set to
			// itself again.
			string activeDeviceName = m_LyncClient.DeviceManager.ActiveAudioDevice.Name;
			AudioDevice activeDevice = m_LyncClient.DeviceManager.ActiveAudioDevice;
			foreach (AudioDevice device in m_LyncClient.DeviceManager.AudioDevices)
			{
				if (!device.Name.Equals(activeDeviceName))
				{
					m_LyncClient.DeviceManager.ActiveAudioDevice = device;
					break;
				}
			}
			m_LyncClient.DeviceManager.ActiveAudioDevice = activeDevice;
		}

		/// <summary>
		/// Answer the incoming call
		/// </summary>
		public override void Take()
		{
			if (m_CurrentConversation != null)
			{
				try
				{
                    // Only a ringing (Notified) call can be accepted.
                    if (m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
					{
                        m_CurrentConversation.Modalities[ModalityTypes.AudioVideo].Accept();
					}

				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Hang up the current call
		/// </summary>
		public override void Drop()
		{
			try
			{
				// Ends every live call, not only the current one.
				var callList = GetCallList();
				if (callList != null && callList.Count > 0)
				{
					foreach (var call in callList)
					{
                        // Every call is ended. Ringing calls are rejected and all others are
                        // disconnected asynchronously; one that fails does not keep the rest up.
                        try
                        {
                            if (call.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                            {
                                call.Modalities[ModalityTypes.AudioVideo].Reject(ModalityDisconnectReason.None);
                            }
                            else
                            {
                                object[] asyncState = new object[] { call.Modalities[ModalityTypes.AudioVideo], "DISCONNECT" };
                                call.Modalities[ModalityTypes.AudioVideo].BeginDisconnect(ModalityDisconnectReason.None, new AsyncCallback(ModalityCallback), asyncState);
                            }
                        }
                        catch
                        {
                        }
					}

				}

			}
			catch
			{

			}
		}
		/// <summary>
		/// Set by Call and read by SetControl to label the outgoing call.
		/// </summary>
		CallPhoneNumberClass CurrentCallPhoneNumber { get; set; }
		internal class CallPhoneNumberClass
		{
			public string Number
			{
				get { return number; }
				set { number = value; }
			}
			public string Name
			{
				get { return name; }
				set { name = value; }
			}

			public string Type
			{
				get { return type; }
				set { type = value; }
			}
			/// <summary>
			/// The fields start empty, so SetControl's IsNullOrEmpty checks fail unless Call
			/// supplied a name and type.
			/// </summary>
			string number = string.Empty;
			string name = string.Empty;
			string type = string.Empty;
		}

        /// <summary>
		/// Start a call through the Lync client
		/// </summary>
		public override void Call(string number, string username, string type)
		{
			try
			{
				List<string> list = new List<string>();
				list.Add(number);
				Dictionary<AutomationModalitySettings, object> callSettings = new Dictionary<AutomationModalitySettings, object>();

				// The automation object is kept so StartConversationCallback can complete the
				// request. The calling text appears at once, before the conversation exists.
				m_Automation = LyncClient.GetAutomation();
				m_Automation.BeginStartConversation(AutomationModalities.Audio, list, callSettings, new AsyncCallback(StartConversationCallback), null);
				CallPhoneNumberClass callInfo = new CallPhoneNumberClass();
				callInfo.Name = username;
				callInfo.Number = number;
				callInfo.Type = type;
				CurrentCallPhoneNumber = callInfo;

				string text = string.Format("{0}\n{1}", CurrentCallPhoneNumber.Name, CurrentCallPhoneNumber.Type);
				UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_CALLING, text));
			}
			catch (Exception)
			{
				// Start failures go back to the caller unchanged.
				throw;
			}

		}

		private void StartConversationCallback(IAsyncResult result)
		{
			try
			{
				// If the new conversation's audio is already Disconnected, the call is marked
				// "failure", OnCallEnded is raised and the display is refreshed. In both cases the
				// new conversation becomes current.
				ConversationWindow conversationWindow = m_Automation.EndStartConversation(result);
				if (conversationWindow.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Disconnected)
				{
					m_CallPstnStatus = "failure";
					if (OnCallEnded != null)
					{
						OnCallEnded(this);
					}

					SetControl();
				}
				else
				{

					m_CallPstnStatus = string.Empty;
				}
				m_CurrentConversation = conversationWindow.Conversation;
			}
			catch (Exception)
			{
				// This runs on a worker thread: a start that failed or was cancelled is reported
				// as a failed call, like one whose audio is already disconnected.
				m_CallPstnStatus = "failure";
				if (OnCallEnded != null)
				{
					OnCallEnded(this);
				}

				SetControl();
			}
		}

		/// <summary>
		/// Send dtmf to dial
		/// </summary>
		/// <param name="number">Dtmf number</param>
		public override void SendDTMF(string number)
		{
			// Input is trimmed, and an empty result or a missing current conversation sends
			// nothing. A single digit is sent directly; longer strings are dialed on a new thread.
			base.SendDTMF(number);
			string dtmf;
			lock (this)
			{
				m_dtmf = number.Trim();
				dtmf = m_dtmf;
			}

			if (!string.IsNullOrEmpty(dtmf))
			{
				if (m_CurrentConversation != null)
				{
					if (dtmf.Length == 1)
					{
						try
						{
                            AVModality av = m_CurrentConversation.Modalities[ModalityTypes.AudioVideo] as AVModality;
                            av.AudioChannel.BeginSendDtmf(dtmf, null, null);
						}
						catch
						{ }
					}
					else
					{
						// The thread sets its own digits under the lock, so a SendDTMF that comes
						// before it runs cannot change or clear them.
						ThreadStart callback = delegate { lock (this) { m_dtmf = dtmf; DialDTMF(); } };
						Thread thread = new Thread(callback);
						thread.Start();
					}
				}
			}
		}

		/// <summary>
		/// send dtmf/get repeated digits
		/// </summary>
		public void DialDTMF()
		{
			// The lock is held for the whole sequence, so another SendDTMF waits until dialing
			// ends. For "123" that means three sends with 200 ms gaps plus a final 200 ms, about
			// 800 ms. m_dtmf is cleared afterwards, even after an error.
			lock (this)
			{
				try
				{
                    AVModality av = m_CurrentConversation.Modalities[ModalityTypes.AudioVideo] as AVModality;
					for (int i = 0; i < m_dtmf.Length; i++)
					{
						av.AudioChannel.BeginSendDtmf(m_dtmf.Substring(i, 1), null, null);
						Thread.Sleep(200);
					}
				}
				catch
				{ }
				m_dtmf = string.Empty;
				Thread.Sleep(200);
			}
		}
		#endregion

		/// <summary>
		/// Start LYNC windows program
		/// </summary>
		public override void StartIM()
		{
			// The install folder comes from the registry; communicator.exe is preferred and
			// lync.exe is the fallback. Errors are only written to the debug output.
			if (!IsLyncInstalled())
			{
				return;
			}

			try
			{
				string LyncPath = string.Empty;
				GetLyncPath(out LyncPath);
				if (Directory.Exists(LyncPath))
				{
					string appPath = Path.Combine(LyncPath, "communicator.exe");
					if (File.Exists(appPath))
					{
						Process.Start(appPath);
					}
					else
					{
						string appPath2 = Path.Combine(LyncPath, "lync.exe");
						if (File.Exists(appPath2))
						{
							Process.Start(appPath2);
						}
					}
				}
			}
			catch (Win32Exception ex)
			{
				if (ex.ErrorCode == -2147467259)
				{
					Debug.WriteLine("error code -2147467259 Microsoft Lync is not installed on the machine.");
					return;
				}

				Debug.WriteLine("error code " + ex.ErrorCode);
			}
			catch (Exception ex)
			{
				Debug.WriteLine(string.Format("{0}", ex.Message));
			}
		}

		#region Lync Util
		/// <summary>
		/// Tries three App Paths keys in order (communicator.exe, Lync.exe, then the Wow6432Node
		/// Lync.exe) and reads the Path value of the first key that exists. lyncPath stays empty
		/// when none exists. Exceptions reach the caller.
		/// </summary>
		private static void GetLyncPath(out string lyncPath)
		{
			string keyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\communicator.exe";
			lyncPath = string.Empty;
			string path = string.Empty;

			RegistryKey regKey = Registry.LocalMachine;
			try
			{
				using (RegistryKey LocalMachine = Registry.LocalMachine)
				{
					if (regKey == Registry.LocalMachine)
					{
						regKey = LocalMachine.OpenSubKey(keyPath, false);

						if (regKey == null)
						{
							keyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
							regKey = LocalMachine.OpenSubKey(keyPath, false);

							if (regKey == null)
							{
								keyPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";
								regKey = LocalMachine.OpenSubKey(keyPath, false);
							}
						}

						if (regKey != null)
						{
							path = regKey.GetValue("Path").ToString();
						}
					}

					//assgin
					if (regKey != null)
					{
						lyncPath = path;
					}
				}


			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Closes whichever subkey was opened, even if reading it threw.
				if (regKey != null)
				{
					regKey.Close();
					regKey = null;
				}
			}




		}

		/// <summary>
		/// Refresh visual alert when Lync was not installed
		/// </summary>
		public override void RefreshVisualAlert()
		{
			// When the client is installed the message is left alone; otherwise it shows the
			// not-installed text if CanVisualAlert is set, or is cleared.
			if (IsLyncInstalled())
			{
				return;
			}

			if (CanVisualAlert)
			{
				UpdateMessage(BranoRo.Properties.Resources.SoftPhoneNotInstalled);
				return;
			}

			UpdateMessage(string.Empty);
		}
		#endregion

		/// <summary>
		/// Return true if there is any transfer call
		/// </summary>
		public bool HasRoutingCall
		{
			// True when any conversation's audio is Notified (ringing). It uses the same null
			// guards as GetCallList, and a failure during the scan gives false.
			get
			{
				if (m_LyncClient == null)
				{
					return false;
				}

				if (m_LyncClient.DelegatorClients == null)
				{
					return false;
				}

				try
				{
					foreach (Conversation item in m_LyncClient.ConversationManager.Conversations)
					{
                        if (item.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
						{
							return true;
						}
					}
				}
				catch { }

				return false;
			}
		}

		public override bool SynchronizeCallStatus()
		{
			// With calls present, the first call is current by default and a Connected call
			// replaces it. The loop keeps going, so the last Connected call wins: for [held A,
			// connected B, connected C], C is chosen. The method returns true even when there are
			// no calls.
			List<Conversation> callList = GetCallList();
			if (callList.Count != 0)
			{
				m_CurrentConversation = callList[0];
				foreach (Conversation item in callList)
				{
                    if (item.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
					{
						m_CurrentConversation = item;
						continue;
					}
				}

				SetControl();
			}
			return true;
		}
	}
}
