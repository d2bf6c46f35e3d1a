/*
 * Shows a remote web server's port settings and state, and starts, restarts or stops that server
 * through the owning plugin. Reading checks the connection, clears the controls and sends a
 * four-item LISTREQUEST whose reply SaveServerInfo writes into the text boxes and sets ReadFlag.
 * Each port box keeps its raw code in Tag and a localized label in Text. Start and restart open a
 * subform and apply the comma-separated result it leaves in its Tag. Stop chains WriteData,
 * WriteDataCallback, StopWeb and StopWebReset, and the plugin's controls stay locked from
 * WriteData until one of the callbacks ends the chain.
 */
using System;
using System.Windows.Forms;

using RENVINIX.Application;
using RENVINIX.Lyra;

using PCPRO;
using PCPRO.Common;
using PCPRO.Common.Controls;

using Message = PCPRO.Common.Message;

namespace RENVINIX.Application
{
    public partial class FormServer : Form, IFormDisplay
    {
        /// <summary>
        /// Owning plugin: used for page switching, sending requests, locking its controls, and its
        /// Text is the caption of every message box.
        /// </summary>
        private WebManagerPlugin parent;
		/// <summary>
		/// True only after a read with no errors; start, stop and restart refuse to act while it is
		/// false, so a successful read must come first.
		/// </summary>
		private bool ReadFlag = false;
        public FormServer(WebManagerPlugin parent)
        {
            InitializeComponent();
            this.parent = parent;
        }


        #region インタフェース メソッド

        /// <summary>
        /// IFormDisplayの実装
        /// 表示リクエストを受ける
        /// </summary>
        /// <param name="args">引数(第2引数以降)</param>
        public void DisplayForm(object[] args)
        {
        }

        #endregion

        #region コントロールイベント
        /// <summary>
        /// Switches the plugin to the log page; the user and compare handlers below work the same
        /// way.
        /// </summary>
        private void btnGetLog_Click(object sender, EventArgs e)
        {
			parent.ShowForm(Page.LOG);
        }

        private void btnAccountsetting_Click(object sender, EventArgs e)
        {
			parent.ShowForm(Page.USER);
        }

		private void btnCompare_Click(object sender, EventArgs e)
		{
			parent.ShowForm(Page.COMPARE);
		}
        #endregion

		/// <summary>
		/// フォームロードイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void FormServer_Load(object sender, EventArgs e)
        {
		}

		/// <summary>
		/// 表示項目数を初期化する
		/// </summary>
		private void InitControl()
		{
			// Clears the displayed text only; the Tags keep their raw codes from the last read or
			// write.
			txtMaintenancePort.Text = "";
			txtVoIPPort.Text = "";
			txtPortNo.Text = "";
			txtStatus.Text = "";

			// All three buttons stay enabled until SetBtnStatus narrows them from a server status.
			btnWebServerStart.Enabled = true;
			btnWebServerStop.Enabled = true;
			btnWebServerRestart.Enabled = true;
		}

		/// <summary>
		/// 読み込みボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRead_Click(object sender, EventArgs e)
        {
			string msg;
			// An empty ConnectAccount means no connection, so the handler warns and returns before
			// clearing or sending anything.
			if (OPProperties.ConnectAccount.Length == 0)
			{
				//未接続エラー
				msg = Message.GetMessage("E031");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Clearing first means an item missing from the reply shows as blank, not as an old
			// value.
			InitControl();
			ReadServerInfo();
		}

		/// <summary>
		/// 設定値を表示
		/// </summary>
		private void ReadServerInfo()
		{
			// コントロールをロック
			parent.LockControls(true);
			LISTREQUEST req = new LISTREQUEST();
			// Commands 0B001 and 0B101 both use function 21, and 0B001 also appears with function
			// 22, so SaveServerInfo must match on command and function together.
			req.AddtoList("0B001", "21");
			req.AddtoList("0B101", "21");
			req.AddtoList("0B001", "22");
			req.AddtoList("E0C", "01");

			// The reply goes to SaveServerInfo, which unlocks the controls on every path.
			parent.SendRequest(req, new WebManagerPlugin.ReqestCallback(SaveServerInfo));
		}
		private void SaveServerInfo(IReqIdenti req)
		{
			LISTREQUEST rres = (LISTREQUEST)req;

			// 0 means success, 1 means not connected, 2 means read error.
			int Err = 0;
			switch (rres.ErrCode)
			{
				//OK
				case 4096:
					for (int i = 0; i < rres.Count; i++)
					{
						int MsgCode = rres.MSGCode(i);
						string cmd = rres.CMD(i);
						string func = rres.FD(i);
						string data = rres.SD(i);
						switch (MsgCode)
						{
							// Items with message code -1 carry data to display.
							case -1:
								if (cmd == "0B001")
								{
									if (func == "21")
									{
										txtMaintenancePort.Text = GetPortStatusString(data);
										// The raw code is kept for the subform and for
										// GetResetStatus.
										txtMaintenancePort.Tag = data;
									}
									else if (func == "22")
									{
										txtPortNo.Text = data;
									}
								}
								else if (cmd == "0B101")
								{
									txtVoIPPort.Text = GetPortStatusString(data);
									txtVoIPPort.Tag = data;
								}
								else if (cmd == "E0C")
                                {
									txtStatus.Tag = data;
									SetBtnStatus(data);
								}
								break;
                            // For the port-number item, code 1 shows the default "80"; code 1 on
                            // any other item is ignored without marking an error.
                            case 1:
								if (cmd == "0B001" && func == "22")
                                {
									txtPortNo.Text = "80";
								}
								break;
							default:
								// One bad item fails the whole read, but the loop still runs on;
								// InitControl later clears whatever was filled.
								Err = 2;
								break;
						}
					}
					break;
				// 未接続
				case 4098:
					Err = 1;
					break;
				case 4097:
				default:
					Err = 2;
					break;
			}

			if (Err == 0)
			{
				ReadFlag = true;
			}
			else if (Err == 1)
			{
				// 未接続エラー
				ReadFlag = false;
				// Clears partial results so values from a failed read are not shown.
				InitControl();

				string msg = Message.GetMessage("M009");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				//読込みエラー
				ReadFlag = false;
				InitControl();

				string msg = Message.GetMessage("E002");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			parent.LockControls(false);
        }

		/// <summary>
		/// "0" gives L000; any other value, null included, gives L001.
		/// </summary>
		private string GetPortStatusString(string PortStatus)
        {
			if (PortStatus == "0")
				return WebManagerPlugin.GetLocalMsg("L000");

			return WebManagerPlugin.GetLocalMsg("L001");
		}

		private void btnWebServerStart_Click(object sender, EventArgs e)
		{
			if (IsButtonClick() == true)
			{
				// The true argument is the only difference from the restart handler, which passes
				// false.
				SubFormWebSettingTool subform = new SubFormWebSettingTool(true, parent);
				// Passes the raw Tags rather than the labels, plus the port text as shown.
				subform.SetPortInfomation((string)txtMaintenancePort.Tag, (string)txtVoIPPort.Tag, txtPortNo.Text, (string)txtStatus.Tag);
				subform.ShowDialog();

				// The subform's Tag is read before Dispose and holds four comma-separated values:
				// maintenance, VoIP, port number, server status. For example, "0,1,8080,2" gives
				// L000, L001, port 8080, and the L003 status with Start disabled.
				string setting = subform.Tag.ToString();
				subform.Dispose();
				string[] Data = setting.Split(',');
				txtMaintenancePort.Text = GetPortStatusString(Data[0]);
				txtMaintenancePort.Tag = Data[0];
				txtVoIPPort.Text = GetPortStatusString(Data[1]);
				txtVoIPPort.Tag = Data[1];
				txtPortNo.Text = Data[2];
				SetBtnStatus(Data[3]);
				txtStatus.Tag = Data[3];
			}
		}

		private void btnWebServerRestart_Click(object sender, EventArgs e)
		{
			if (IsButtonClick() == true)
			{
				SubFormWebSettingTool subform = new SubFormWebSettingTool(false, parent);
				subform.SetPortInfomation((string)txtMaintenancePort.Tag, (string)txtVoIPPort.Tag, txtPortNo.Text, (string)txtStatus.Tag);
				subform.ShowDialog();

				string setting = subform.Tag.ToString();
				subform.Dispose();
				string[] Data = setting.Split(',');
				txtMaintenancePort.Text = GetPortStatusString(Data[0]);
				txtMaintenancePort.Tag = Data[0];
				txtVoIPPort.Text = GetPortStatusString(Data[1]);
				txtVoIPPort.Tag = Data[1];
				txtPortNo.Text = Data[2];
				SetBtnStatus(Data[3]);
				txtStatus.Tag = Data[3];
			}
		}

		private void btnWebServerStop_Click(object sender, EventArgs e)
		{
			// Repeats the checks in IsButtonClick, then asks for confirmation.
			if (OPProperties.ConnectAccount.Length == 0)
			{
				string msg = Message.GetMessage("E031");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (ReadFlag == false)
			{
				string msg = Message.GetMessage("E011");
				MessageBox.Show(msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string message = WebManagerPlugin.GetLocalMsg("MSG000");
			DialogResult ret = MessageBox.Show(this, message, parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			// Only Yes goes on; No leaves the form unchanged.
			if (ret == DialogResult.Yes)
			{
				// The status stays blank while the stop runs; GetResetStatus or StopWebReset fills
				// it again.
				txtStatus.Text = "";
				WriteData();
			}
		}

		private void WriteData()
        {
			// コントロールをロック
			parent.LockControls(true);
			LISTREQUEST req = new LISTREQUEST();
			// Writes "1" to function 21 of both port commands before the stop command is sent.
			req.AddtoList((int)Category.Setting, "0B001", "21", "1");
			req.AddtoList((int)Category.Setting, "0B101", "21", "1");
			parent.SendRequest(req, new WebManagerPlugin.ReqestCallback(WriteDataCallback));
		}

		private void WriteDataCallback(IReqIdenti req)
		{
			string msg = "";
			LISTREQUEST rres = (LISTREQUEST)req;

			int Err = 0;
			switch (rres.ErrCode)
			{
				//OK
				case 4096:
					for (int i = 0; i < rres.Count; i++)
					{
						int MsgCode = rres.MSGCode(i);
						string cmd = rres.CMD(i);
						string func = rres.FD(i);
						string data = rres.SD(i);
						switch (MsgCode)
						{
							// In a write reply, message code 0 counts as success, unlike -1 in the
							// read reply; the returned value replaces the stored Tag.
							case 0:
								if (cmd == "0B001" && func == "21")
                                {
									txtMaintenancePort.Tag = data;
                                }
								else if (cmd == "0B101" && func == "21")
								{
									txtVoIPPort.Tag = data;
								}
								break;
							default:
								Err = 2;
								break;
						}
					}
					break;
				// 未接続
				case 4098:
					Err = 1;
					break;
				case 4097:
				default:
					Err = 2;
					break;
			}

			
			// On success the controls stay locked, because StopWeb's callback unlocks them.
			if (Err == 0)
			{
				StopWeb();
			}
			else if (Err == 1)
			{
				//未接続エラー
				msg = Message.GetMessage("M009");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Restores the port labels from the Tags and clears the status text.
				GetResetStatus();

				// コントロールのロックを解除
				parent.LockControls(false);
			}
			else
			{
				//書込みエラー
				msg = WebManagerPlugin.GetLocalMsg("MSG002");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				GetResetStatus();

				// コントロールのロックを解除
				parent.LockControls(false);
			}
		}

		private void StopWeb()
        {
			LISTREQUEST req = new LISTREQUEST();
			// Stop command; its reply goes to StopWebReset.
			req.AddtoList("!WEB", "01");

			parent.SendRequest(req, new WebManagerPlugin.ReqestCallback(StopWebReset));
		}

		private void StopWebReset(IReqIdenti req)
		{
			string msg = "";
			LISTREQUEST rres = (LISTREQUEST)req;

			int Err = 0;
			switch (rres.ErrCode)
			{
				//OK
				case 4096:
					for (int i = 0; i < rres.Count; i++)
					{
						int MsgCode = rres.MSGCode(i);
						switch (MsgCode)
						{
							// Here message code 4096 marks an item as successful, and its data
							// becomes the raw server status.
							case 4096:
								txtStatus.Tag = rres.SD(i);
								break;
							default:
								Err = 2;
								break;
						}
					}
					break;
				// 未接続
				case 4098:
					Err = 1;
					break;
				case 4097:
				default:
					Err = 2;
					break;
			}

			if (Err == 0)
			{
				//書込み成功
				msg = WebManagerPlugin.GetLocalMsg("MSG001");
				MessageBox.Show(msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				GetResetStatus();

				// Sets the same text and buttons as the fallback branch of SetBtnStatus: only
				// Start is enabled.
				txtStatus.Text = WebManagerPlugin.GetLocalMsg("L004");

				btnWebServerStart.Enabled = true;
				btnWebServerStop.Enabled = false;
				btnWebServerRestart.Enabled = false;
			}
			else if (Err == 1)
            {
				msg = Message.GetMessage("M009");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				// On failure the buttons are left as they were.
				GetResetStatus();
			}
			else
			{
				msg = WebManagerPlugin.GetLocalMsg("MSG002");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				GetResetStatus();
			}

			// コントロールのロックを解除
			parent.LockControls(false);
		}

		private void GetResetStatus()
        {
			// Tags other than "0" or "1", null included, leave the label unchanged; the status
			// text is always cleared.
			if ((string)txtMaintenancePort.Tag == "1")
				txtMaintenancePort.Text = WebManagerPlugin.GetLocalMsg("L001");
			else if ((string)txtMaintenancePort.Tag == "0")
				txtMaintenancePort.Text = WebManagerPlugin.GetLocalMsg("L000");

			if ((string)txtVoIPPort.Tag == "1")
				txtVoIPPort.Text = WebManagerPlugin.GetLocalMsg("L001");
			else if ((string)txtVoIPPort.Tag == "0")
				txtVoIPPort.Text = WebManagerPlugin.GetLocalMsg("L000");

			txtStatus.Text = "";
		}

		/// <summary>
		/// Returns true only when connected and a read has succeeded; each failure shows its own
		/// message.
		/// </summary>
		private bool IsButtonClick()
        {
			if (OPProperties.ConnectAccount.Length == 0)
			{
				string msg = Message.GetMessage("E031");
				MessageBox.Show(this, msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (ReadFlag == false)
			{
				string msg = Message.GetMessage("E011");
				MessageBox.Show(msg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			return true;
		}

		private void SetBtnStatus(string ServerStatus)
        {
			// "1" disables all three buttons and shows L002; "2" enables Stop and Restart and
			// shows L003; any other value enables only Start and shows L004.
			if (ServerStatus == "1")
			{
				txtStatus.Text = WebManagerPlugin.GetLocalMsg("L002");
				btnWebServerStart.Enabled = false;
				btnWebServerStop.Enabled = false;
				btnWebServerRestart.Enabled = false;
			}
			else if (ServerStatus == "2")
			{
				txtStatus.Text = WebManagerPlugin.GetLocalMsg("L003");
				btnWebServerStart.Enabled = false;
				btnWebServerStop.Enabled = true;
				btnWebServerRestart.Enabled = true;
			}
			else
			{
				txtStatus.Text = WebManagerPlugin.GetLocalMsg("L004");
				btnWebServerStart.Enabled = true;
				btnWebServerStop.Enabled = false;
				btnWebServerRestart.Enabled = false;
			}
		}
    }
}
