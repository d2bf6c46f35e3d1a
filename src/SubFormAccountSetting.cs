/*
 * A dialog that applies one permission level to a list of stations and can send a clear command to
 * them, then reports back through Tag. A caller builds it with the parent plugin, the account form
 * and the station list, then calls InitControl to fill the permission combo and SetDispInfo to
 * show the stations and preselect their common permission; InitControl must come first because the
 * preselection searches the combo items. Apply checks the connect account and selection, asks for
 * confirmation, and sends one batched request through the parent. The callback copies successful
 * results into the account form, and closes the dialog only if every entry succeeded.
 */
using PCPRO.Common;
using RENVINIX.Lyra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENVINIX.Application
{
    public class SubFormAccountSetting : Form
    {
        /// <summary>
        /// Combo item pairing the text shown to the user with the code value; the ComboBox displays
        /// ToString, which returns Disp. Being a struct, each Items.Add stores its own boxed copy.
        /// </summary>
        private struct ComboData
        {
            private string disp;
            private string data;

            public string Disp
            {
                get { return disp; }
                set { this.disp = value; }
            }
            public string Data
            {
                get { return data; }
                set { this.data = value; }
            }
            
            public override string ToString()
            {
                return this.disp;
            }
        }

        private WebManagerPlugin parent;

        private FormUserAccount formUserAccount;

        /// <summary>
        /// Set true only when a 2B12 entry comes back with message code 0; copied into Tag when the
        /// form closes.
        /// </summary>
        private bool Pass;

        /// <summary>
        /// Read by SetDispInfo and WriteData; the station order here is the order of the joined
        /// text and of the request entries.
        /// </summary>
        private List<string> stationList;

        private IContainer components;
        private Label lblUserID;
        private TextBox txtUserID;
        private Label lblUserPermission;
        private ComboBox cboUserPermission;
        private CheckBox chkClear;
        private Button btnClose;
        private ToolTip toolTip;
        private PCPRO.Common.Controls.ButtonEx btnApply;
        
        #region Windows フォーム デザイナによって生成されたコード
        /// <summary>
        /// Only stores references; the empty Load handler fills nothing, so the controls stay empty
        /// until InitControl and SetDispInfo are called.
        /// </summary>
        public SubFormAccountSetting(WebManagerPlugin parent, FormUserAccount formUserAccount, List<string> selectStationList)
        {
            //この呼び出しは、Windows フォーム デザイナで必要とされます。
            InitializeComponent();

            // InitializeComponent() 呼び出しの後で初期化を追加します
            this.parent = parent;
            this.formUserAccount = formUserAccount;
            this.stationList = selectStationList;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubFormAccountSetting));
            this.lblUserID = new Label();
            this.txtUserID = new TextBox();
            this.lblUserPermission = new Label();
            this.cboUserPermission = new ComboBox();
            this.chkClear = new CheckBox();
            this.btnClose = new Button();
            this.toolTip = new ToolTip(this.components);
            this.btnApply = new PCPRO.Common.Controls.ButtonEx();
            this.SuspendLayout();
            // 
            // lblUserID
            // 
            resources.ApplyResources(this.lblUserID, "lblUserID");
            this.lblUserID.Name = "lblUserID";
            // 
            // txtUserID
            // 
            resources.ApplyResources(this.txtUserID, "txtUserID");
            this.txtUserID.BorderStyle = BorderStyle.FixedSingle;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.ReadOnly = true;
            this.txtUserID.ShortcutsEnabled = false;
            // 
            // lblUserPermission
            // 
            resources.ApplyResources(this.lblUserPermission, "lblUserPermission");
            this.lblUserPermission.Name = "lblUserPermission";
            // 
            // cboUserPermission
            // 
            resources.ApplyResources(this.cboUserPermission, "cboUserPermission");
            this.cboUserPermission.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUserPermission.FormattingEnabled = true;
            this.cboUserPermission.Name = "cboUserPermission";
            // 
            // chkClear
            // 
            resources.ApplyResources(this.chkClear, "chkClear");
            this.chkClear.Name = "chkClear";
            this.chkClear.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // SubFormAccountSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.chkClear);
            this.Controls.Add(this.cboUserPermission);
            this.Controls.Add(this.lblUserPermission);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.lblUserID);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubFormAccountSetting";
            this.FormClosed += new FormClosedEventHandler(this.SubFormAccountSetting_FormClosed);
            this.Load += new EventHandler(this.FormAccountSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region イベント
        /// <summary>
        /// ロード時イベント
        /// </summary>
        /// <param name="sender">送信者オブジェクト</param>
        /// <param name="e">パラメタ</param>
        private void FormAccountSetting_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closeボタンクリック時イベント
        /// </summary>
        /// <param name="sender">送信者オブジェクト</param>
        /// <param name="e">パラメタ</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #endregion

        /// <summary>
        /// コンボデータの設定
        /// </summary>
        public void InitControl()
        {
            // One variable is reused for all four items; because the struct is copied on each Add,
            // changing it afterwards does not alter items already added.
            ComboData data = new ComboData();

            // The codes "0" to "3" are what SetDispInfo compares against and what WriteData sends
            // with command 1255.
            data.Data = "0";
            data.Disp = WebManagerPlugin.GetLocalMsg("L014");
            this.cboUserPermission.Items.Add(data);

            data.Data = "1";
            data.Disp = WebManagerPlugin.GetLocalMsg("L015");
            this.cboUserPermission.Items.Add(data);

            data.Data = "2";
            data.Disp = WebManagerPlugin.GetLocalMsg("L016");
            this.cboUserPermission.Items.Add(data);

            data.Data = "3";
            data.Disp = WebManagerPlugin.GetLocalMsg("L017");
            this.cboUserPermission.Items.Add(data);
        }

        /// <summary>
        /// 表示情報の設定
        /// </summary>
        public void SetDispInfo()
        {
            string setStation = "";
            foreach (string station in this.stationList)
            {
                // Stations are joined in converted form with ", " between them, e.g. two stations
                // become "A, B"; an empty list leaves the text empty.
                string viewStation = StringCheck.ChangeStationString(station, false);

                if (setStation != "")
                {
                    setStation += ", ";
                }
                setStation += viewStation;
            }

            //局舎表示を設定
            this.txtUserID.Text = setStation;
            //ツールチップの作成
            ToolTip setStationTip = new ToolTip(this.components);
            // This ToolTip is created in components, so it is disposed with the form; each
            // SetDispInfo call adds another one.
            setStationTip.SetToolTip(this.txtUserID, setStation);

            //登録権限情報の設定
            string setAcoount = "";
            foreach (string station in this.stationList)
            {
                // A non-empty service permission takes precedence over the station permission for
                // that station.
                string setData = this.formUserAccount.GetStationPermission(station);
                string setServiceData = this.formUserAccount.GetStationServicePermission(station);
                if (setServiceData != "")
                {
                    setData = setServiceData;
                }

                // Reduces all stations to one shared value. For values "1", "1", "2" the result is
                // "1", the second "1" is skipped, and "2" sets "-1", which matches no combo item,
                // so nothing is preselected. An empty value does not count as a match or a
                // mismatch, since an empty result is simply replaced by the next station's value.
                if (setAcoount != "")
                {
                    if (setAcoount == setData)
                    {
                        continue;
                    }
                    setAcoount = "-1";
                    break;
                }
                setAcoount = setData;
            }

            //登録権限設定
            foreach (ComboData comboData in this.cboUserPermission.Items)
            {
                //既存情報から、コンボを選択させます。
                if (comboData.Data.Equals(setAcoount))
                {
                    this.cboUserPermission.SelectedItem = comboData;
                    break;
                }
            }

            //１局選択時は文中のクリアを選択可にする
            if(this.stationList.Count == 1)
            {
                this.chkClear.Enabled = true;
            }
            else
            {
                this.chkClear.Enabled = false;
            }
        }

        /// <summary>
        /// Applyボタンクリック時イベント
        /// </summary>
        /// <param name="sender">送信者オブジェクト</param>
        /// <param name="e">パラメタ</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            //入力チェック
            if (this.IsWrite())
            {
                // The default button is No, and any reply other than Yes cancels without sending.
                DialogResult reply = MessageBox.Show(Properties.Resources.MSG019, this.parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                //No
                if (reply != DialogResult.Yes)
                {
                    return;
                }

                this.WriteData();
            }
        }

        private void WriteData()
        {
            // The form stays disabled until WriteDataCallback either closes it or shows an error
            // and enables it again.
            this.Enabled = false;

            LISTREQUEST req = new LISTREQUEST();

            // IsWrite has already returned false when nothing was selected, so SelectedItem is set
            // at this point.
            string setData = ((ComboData)this.cboUserPermission.SelectedItem).Data;
            // Each station adds a 1255 entry carrying the chosen code, an EF08 entry with no value
            // and, if Clear is ticked, a 2B12 entry; two stations without Clear give four entries.
            foreach (string station in this.stationList)
            {
                //ユーザ権限の登録
                req.AddtoList((int)Category.Setting, "1255", station, setData);

                //サービス権限の登録
                req.AddtoList((int)Category.Set, "EF08", station);

                //クリアを選択されたら、クリアコマンドを送信する
                if(this.chkClear.Checked)
                {
                    req.AddtoList((int)Category.Set, "2B12", station);
                }
            }
            this.parent.SendRequest(req, new WebManagerPlugin.ReqestCallback(this.WriteDataCallback));
        }

        private void WriteDataCallback(IReqIdenti req)
        {
            string buf = "";
            LISTREQUEST reqData = (LISTREQUEST)req;

            //0 = 正常、1 = ブロック異常、2 = その他異常
            int error = 0;
            // Every entry is examined; error keeps the kind of the last failing entry, so a 4098
            // failure followed by another failure ends as 2, and the reverse order ends as 1.
            for (int cnt = 0; cnt < reqData.Count; cnt++)
            {
                int msgCode = reqData.MSGCode(cnt);
                string cmd = reqData.CMD(cnt);
                string sfd = reqData.FD(cnt);
                string ssd = reqData.SD(cnt);

                switch (msgCode)
                {
                    case 0:

                        // On success, FD and SD are passed to the account form as station and
                        // value, so its stored permissions match what was written even when other
                        // entries failed.
                        if (cmd == "1255")
                        {
                            this.formUserAccount.SetStationPermission(sfd, ssd);
                        }
                        else if (cmd == "EF08")
                        {
                            this.formUserAccount.SetStationServicePermission(sfd, ssd);
                        }
                        else if (cmd == "2B12")
                        {
                            this.Pass = true;
                        }

                        break;

                    default:

                        //全て通信不可
                        if (msgCode == 4098)
                        {
                            error = 1;
                        }
                        else
                        {
                            error = 2;
                        }

                        break;
                }
            }

            //異常発生なしの場合はフォームを閉じる
            if (error == 0)
            {
                // Any failure keeps the form open; the form closes only when every entry returned
                // 0. Enabled again first: Mono does not close a disabled form.
                this.Enabled = true;
                this.Close();
                
            }
            //通信失敗の場合
            else if (error == 1)
            {
                // Message-code 4098 failures show M009 with an information icon, and the form
                // stays open so Apply can be pressed again.
                buf = PCPRO.Common.Message.GetMessage("M009");
                MessageBox.Show(this, buf, this.parent.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                //アプリを使用可能に
                this.Enabled = true;
            }
            //その他
            else
            {
                buf = PCPRO.Common.Message.GetMessage("E003");
                MessageBox.Show(this, buf, this.parent.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                //アプリを使用可能に
                this.Enabled = true;
            }
        }

        /// <summary>
        /// フォーム設定可能性チェック
        /// </summary>
        /// <returns>true(チェック成功)false(チェック失敗)</returns>
        private bool IsWrite()
        {
			// An empty connect account shows E031 and blocks the write before the selection is
			// checked.
			string setAccount = PCPRO.OPProperties.ConnectAccount;
			if (setAccount.Length == 0)
			{
                string buf = PCPRO.Common.Message.GetMessage("E031");
                MessageBox.Show(this, buf, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

            // A missing selection blocks the write without any message.
            if (this.cboUserPermission.SelectedIndex == -1)
            {
                return false;
            }

            return true;
        }


        private void SubFormAccountSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tag receives the boxed Pass value, so the caller can read whether a clear command
            // succeeded after the dialog has closed.
            this.Tag = this.Pass;
        }
    }
}
