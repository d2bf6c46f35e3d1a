/*
 * Lets the user edit three web settings: two on/off choices sent as "0" (available) or "1" (not)
 * on field "21", and a web port number on field "22". They are written through the parent plugin's
 * request channel with callbacks. The caller builds the form, calls SetPortInfomation to load the
 * current values, which become the baseline for change detection, and then shows it. Apply
 * validates the input, then either sends a write request, whose callback stores the accepted
 * values and sends a "!WEB" reset request, or sends only the reset when nothing changed. When the
 * form closes, the last known values are stored in Tag.
 */
using System;
using System.Windows.Forms;
using RENVINIX.Lyra;
using PCPRO;
using PCPRO.Common;
using PCPRO.Controls;
using Message = PCPRO.Common.Message;

namespace RENVINIX.Application
{
    public partial class SubFormWebSettingTool : Form
    {
        
        /// <summary>
        /// flag selects which of two local message keys is used for the header text and the final
        /// result messages; parent supplies SendRequest and the title shown on every message box.
        /// </summary>
        public SubFormWebSettingTool(bool flag,WebManagerPlugin parent)
        {
            InitializeComponent();
            this.flag = flag;
            this.parent = parent;
        }
        private bool flag;
        private WebManagerPlugin parent;

        //
        // Webポート情報
        //
        private string MaintenancePort;   // メンテナンスポート
        /// <summary>
        /// These four strings hold the values received by SetPortInfomation or later confirmed by a
        /// callback, and FormClosed joins them into Tag.
        /// </summary>
        private string VoIPPort;            // VoIPポート
        private string PortNo;             // Web PortNo
        private string IsStatus;           // WebStatus

        //
        // Web用
        //
        private bool MaintenanceCheck;
        /// <summary>
        /// MaintenanceCheck, VoipCheck and WebPortNo are a snapshot taken in SetPortInfomation for
        /// IsChangeData; nothing updates them after a write.
        /// </summary>
        private bool VoipCheck;
        private string WebPortNo;
        //
        // Web画面表示時処理
        //
        private void SubFormWebSettingTool_Load(object sender, EventArgs e)
        {
            // The header text is "L005" when flag is true and "L006" otherwise.
            if(flag){
                lbltext.Text = WebManagerPlugin.GetLocalMsg("L005");
            }else{
                lbltext.Text = WebManagerPlugin.GetLocalMsg("L006");
            }
         }
        //
        // Webポート情報の設定
        //
        public void SetPortInfomation(string MaintenancePort, string VoIPPort, string PortNo, string IsStatus)
        {
            // Only the exact string "0" selects Available; any other value, including empty or
            // null, selects Not. For example, MaintenancePort "1" checks optMaintenanceNot and
            // sets MaintenanceCheck to false.
            if (MaintenancePort == "0")
            {
                optMaintenanceAvailable.Checked = true;
                MaintenanceCheck = true;
            }
            else
            {
                optMaintenanceNot.Checked = true;
                MaintenanceCheck=false;
            }

            if (VoIPPort == "0")
            {
                optVoIPAvailable.Checked = true;
                VoipCheck = true;
            }
            else
            {
                optVoIPNot.Checked = true;
                VoipCheck = false;
            }
            
            // The text box and the baseline get the same string, so an unedited port compares
            // equal in IsChangeData.
            txtWebPortNo.Text = PortNo;
            WebPortNo = PortNo;

            // The raw strings are kept so that closing without applying returns the same values in
            // Tag.
            this.MaintenancePort = MaintenancePort;
            this.VoIPPort = VoIPPort;
            this.PortNo = PortNo;
            this.IsStatus = IsStatus;
        }
        //
        // マスタ情報の登録・変更
        //
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Validation runs first; when nothing changed, the write is skipped but the reset
            // request is still sent.
            if (IsWrite())
            {
                if (IsChangeData())
                {
                    WriteWebData();
                }
                else
                {
                    ResetWeb();
                }
            }
        }
        //
        // 設定値の保存
        //
        private void WriteWebData()
        {
            // The form stays disabled while a request is outstanding. The error branches of
            // WriteWebDataCallback or ResetWebApply enable it again.
            Enabled = false;

            LISTREQUEST Req = new LISTREQUEST();
            // The same encoding as SetPortInfomation: "0" for available, "1" for not.
            if (optMaintenanceAvailable.Checked)
            {
                Req.AddtoList((int)Category.Setting, "0B001", "21", "0");
            }
            else
            {
                Req.AddtoList((int)Category.Setting, "0B001", "21", "1");
            }
            if (optVoIPAvailable.Checked)
            {
                Req.AddtoList((int)Category.Setting, "0B101", "21", "0");
            }
            else
            {
                Req.AddtoList((int)Category.Setting, "0B101", "21", "1");
            }
            // The text is sent as typed; IsWrite has already limited it to "80" or 1024 to 65534.
            String WebPort = txtWebPortNo.Text;
            // Port 80 is not written as a value. It is sent as a Set item on field "22" with no
            // value, and the callback reads an empty reply as "80".
            if (WebPort == "80")
            {
                Req.AddtoList((int)Category.Set, "0B001", "22");
            }
            else
            {
                Req.AddtoList((int)Category.Setting, "0B001", "22", WebPort);
            }


            // WriteWebDataCallback receives the completed request and reads each item's result.
            parent.SendRequest(Req, WriteWebDataCallback);
        }
        //
        // 設定値の保存(ｺ-ﾙﾊﾞｯｸ関数)   
        //
        private void WriteWebDataCallback(IReqIdenti req)
        {

            const int ERR_SUCCESS = 0;
            const int ERR_BUSY = 4098;
            int ret = ERR_SUCCESS;
            string strMsg = "";
            string cmd;
            string fd;
            string sd;
            int msCode;
            LISTREQUEST Req = (LISTREQUEST)req;

            // Items with code 0 update the stored value from their SD, 4098 marks busy, and any
            // other code marks error 2. Success never clears ret, so the last failing item
            // decides: an error item followed by a busy item reports busy.
            for (int i = 0; i < Req.Count; i++)
            {
                msCode = Req.MSGCode(i);
                cmd = Req.CMD(i);
                fd = Req.FD(i);
                sd = Req.SD(i);
                switch (msCode)
                {
                    case ERR_SUCCESS:
                        if (cmd == "0B001")
                        {
                            if (fd == "21")
                            {
                                MaintenancePort = sd;
                            }
                            else if (fd == "22")
                            {
                                if (sd == "")
                                {
                                    PortNo = "80";
                                }
                                else
                                {
                                    PortNo = sd;
                                }
                            }
                        }
                        else if (cmd == "0B101")
                        {
                            VoIPPort = sd;
                        }
                        break;
                    case ERR_BUSY:
                        ret = ERR_BUSY;
                        break;
                    default:
                        ret = 2;//エラー
                        break;
                }

            }

            //
            // 最後の設定値取得完了後、メッセージを表示する。
            //
            if (ret == ERR_SUCCESS)
            {
                //
                // Webポート情報のリセット
                //
                ResetWeb();
            }
            else if (ret == ERR_BUSY)
            {
                //
                // $M009 確認メッセージ
                //
                strMsg = Message.GetMessage("M009");

                //
                // ポートビジー
                //
                MessageBox.Show(this, strMsg, parent.Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On busy or error the reset is not sent and the form is enabled again so the user
                // can retry.
                Enabled = true;
                return;
            }
            else
            {
                strMsg = Message.GetMessage("E003");

                //
                // $E003 エラーメッセージ
                //
                MessageBox.Show(this, strMsg, parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Enabled = true;
                return;
            }
            return; 
        }
        //
        // 閉じるボタン押した場合
        //
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        //
        // Web設定値リセット要求
        //
        private void ResetWeb()
        {

            // A single "!WEB" "01" item; ResetWebApply handles the reply.
            LISTREQUEST Req = new LISTREQUEST();
            Req.AddtoList("!WEB", "01");

            parent.SendRequest(Req, ResetWebApply);
        }
        //
        // Web設定値リセット要求(ｺｰﾙﾊﾞｯｸ関数)
        //
        private void ResetWebApply(IReqIdenti req)
        {
            int ret = 0;
            string strMsg = "";

            LISTREQUEST Req = (LISTREQUEST)req;

            // An overall ErrCode of 4096 means item results are present. Items with code 4096
            // carry the result in SD: "2" records the status and leaves ret at 0, "3" records it
            // and sets ret to 3, and other values change nothing. Any other item code sets ret to
            // 2, and later items overwrite earlier ones. ErrCode 4098 means busy (1); anything
            // else is error 2.
            switch (Req.ErrCode)
            {
                case 4096:
                    for (int i = 0; i < Req.Count; i++)
                    {
                        int msgCode = Req.MSGCode(i);

                        switch (msgCode)
                        {
                            // 全体のResult
                            case 4096:

                                string rslt = Req.SD(i);
                                switch (rslt)
                                {
                                    case "2":
                                        IsStatus = rslt;
                                        break;
                                    case "3":
                                        IsStatus = rslt; ret = 3;
                                        break;
                                }
                                break;
                            default:
                                ret = 2;
                                break;
                        }
                    }
                    break;

                case 4098:
                    ret = 1;
                    break;

                default:
                    ret = 2;
                    break;
            }
            // The form is enabled before the message so that the busy and error outcomes leave it
            // usable.
            Enabled = true;

            //
            // 最後の設定値取得完了後、メッセージを表示する。
            //
            if (ret == 0)
            {
                // Success (0) and status "3" (3) both show a message chosen by flag and then close
                // the form; busy (1) and error (2) leave it open.
                if (flag)
                {
                    strMsg = WebManagerPlugin.GetLocalMsg("MSG004");
                    MessageBox.Show(strMsg, parent.Text,
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    strMsg = WebManagerPlugin.GetLocalMsg("MSG005");
                    MessageBox.Show(strMsg, parent.Text,
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                return;
            }
            else if (ret == 1)
            {
                //
                // $M009 確認メッセージ
                //
                strMsg = Message.GetMessage("M009");

                //
                // ポートビジー
                //
                MessageBox.Show(this, strMsg, parent.Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (ret == 3)
            {
                if (flag)
                {
                    strMsg = WebManagerPlugin.GetLocalMsg("MSG017");
                    MessageBox.Show(strMsg, parent.Text,
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Close();
                }
                else
                {
                    strMsg = WebManagerPlugin.GetLocalMsg("MSG018");
                    MessageBox.Show(strMsg, parent.Text,
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Close();
                }
                return;
            }
            else
            {
                strMsg = Message.GetMessage("E003");

                //
                // $E003 エラーメッセージ
                //
                MessageBox.Show(this, strMsg, parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private bool IsWrite()
        {
            string strMsg = "";
            // An empty account string stops Apply before any request is sent.
            string strAccount = OPProperties.ConnectAccount;

            if (strAccount.Length == 0)
            {
                //
                // $E031 操作アカウント準備未済メッセージ
                //
                strMsg = Message.GetMessage("E031");

                //
                // 操作アカウント準備未済
                //
                MessageBox.Show(this, strMsg, parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // At least one of the two options must be set to available.
            if (optMaintenanceNot.Checked && optVoIPNot.Checked)
            {
                strMsg = WebManagerPlugin.GetLocalMsg("MSG003");
                MessageBox.Show(this, strMsg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // "80" is accepted before the range check, which would otherwise reject it for being
            // below 1024.
            if (txtWebPortNo.Text == "80")
            {
                return true;
            }
            // The accepted range is 1024 to 65534 inclusive, so "1023" is rejected and "8080" is
            // accepted. The designer limits the text box to the Int input pattern.
            if (txtWebPortNo.Text == "" || int.Parse(txtWebPortNo.Text) > 65534 || int.Parse(txtWebPortNo.Text) < 1024)
            {
                strMsg = WebManagerPlugin.GetLocalMsg("MSG006");
                MessageBox.Show(this, strMsg, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        //
        // 設定の変更があるか判定
        //
        private bool IsChangeData()
        {
            // The port is compared as text against the baseline, so "080" against a loaded "80"
            // counts as a change.
            if (MaintenanceCheck == optMaintenanceAvailable.Checked && VoipCheck == optVoIPAvailable.Checked && WebPortNo == txtWebPortNo.Text)
            {
                return false;
            }
            return true;
        }

        //
        // サブ画面の閉じる（終了）
        //
        private void SubFormWebSettingTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tag gets the form "maintenance,VoIP,port,status", for example "0,1,8080,2"; in C#
            // concatenation a null field becomes an empty string.
            this.Tag = MaintenancePort +"," + VoIPPort + "," + PortNo + "," + IsStatus;
        }
    }
}
