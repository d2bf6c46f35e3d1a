/*
 * Reads a permission value and a service permission value for every station the device lists, and
 * shows one row per station with a localized permission label. A read is two chained requests sent
 * through parent.SendRequest. The first asks for the station lists @STN1, @STN2, @STN5 and @STN6,
 * and its answer seeds both dictionaries with "" for each station. The second asks for 1255 and
 * EF08 for every seeded station. Both callbacks end in EndRead, which unlocks the parent's
 * controls. RefreshScreen always redraws from the two dictionaries, which the public getters and
 * setters also expose to code holding this form, such as the SubFormAccountSetting it is passed
 * to.
 */
using PCPRO.Common;
using RENVINIX.Lyra;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENVINIX.Application
{
    /// <summary>
    /// ユーザ権限画面
    /// </summary>
    /// <remarks>
    /// Shows each station's permission (1255) and service permission (EF08), and hands the
    /// selected stations to SubFormAccountSetting.
    /// </remarks>
    public partial class FormUserAccount : Form, IFormDisplay
    {
        /// <summary>親のフォーム</summary>
        private WebManagerPlugin parent;

        /// <summary>局の権限 (1255), keyed by the station as the device writes it</summary>
        private Dictionary<string, string> stationPermission = new Dictionary<string, string>();

        /// <summary>局のサービス権限 (EF08), keyed by the station as the device writes it</summary>
        private Dictionary<string, string> stationServicePermission = new Dictionary<string, string>();

        /// <summary>
        /// コンストラクターです。
        /// </summary>
        /// <param name="parent">親のフォーム</param>
        public FormUserAccount(WebManagerPlugin parent)
        {
            // InitializeComponent creates lblTitle and the columns, so it must run before the
            // texts below are set; otherwise those fields are still null.
            this.InitializeComponent();
            this.parent = parent;

            // These localized texts replace the ones that ApplyResources set inside
            // InitializeComponent.
            this.lblTitle.Text = WebManagerPlugin.GetLocalMsg("L018");
            this.colStation.HeaderText = WebManagerPlugin.GetLocalMsg("L019");
            this.colPermission.HeaderText = WebManagerPlugin.GetLocalMsg("L020");
        }

        /// <summary>
        /// IFormDisplayの実装
        /// </summary>
        /// <param name="args">受け渡し情報</param>
        public void DisplayForm(object[] args)
        {
        }

        #region コントロールのイベント
        /// <summary>
        /// 「読込」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // With no connect account, this returns before LockControls and sends nothing, so the
            // controls are never left locked.
            if (PCPRO.OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E031"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Every path of the read ends in EndRead, which unlocks the controls again.
            this.parent.LockControls(true);
            // ReadStationCallBack takes the FD of every answer item with code -1 as a station. A
            // station that appears in several of these lists therefore becomes a single key.
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList("@STN1", "");
            req.AddtoList("@STN2", "");
            req.AddtoList("@STN5", "");
            req.AddtoList("@STN6", "");
            // SendRequest returns the handler at once. The read continues in ReadStationCallBack
            // and then ReadPermissionCallBack, and the controls stay locked until EndRead.
            this.parent.SendRequest(req, this.ReadStationCallBack);
        }

        /// <summary>
        /// 「設定」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Tag holds the station exactly as the device wrote it, as RefreshScreen stores it,
            // not the text ChangeStationString shows.
            List<string> stations = new List<string>();
            foreach (DataGridViewRow row in this.dgvUser.SelectedRows)
            {
                stations.Add((string)row.Tag);
            }
            if (stations.Count == 0)
            {
                // With no row selected, MSG014 is shown and the dialog never opens.
                MessageBox.Show(Properties.Resources.MSG014, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // SelectedRows follows the order of selection, so sorting hands the sub form the
            // stations in one order however the user picked them.
            stations.Sort();

            // SetDispInfo selects among the items that InitControl adds.
            SubFormAccountSetting subForm = new SubFormAccountSetting(this.parent, this, stations);
            subForm.InitControl();
            subForm.SetDispInfo();
            subForm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            subForm.Dispose();

            // This redraws from the dictionaries, so any value set in them while the dialog was
            // open is shown without reading the device again. Rows.Clear inside also drops the
            // selection.
            this.RefreshScreen();
        }

        /// <summary>
        /// 「戻る」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The dictionaries are kept when the form is left, so the rows are still there on
            // return.
            this.parent.ShowForm(Page.SERVER);
        }
        #endregion

        #region ビジネスロジック
        /// <summary>
        /// 局IDの一覧を受信して、各局の権限を読み込む
        /// </summary>
        private void ReadStationCallBack(IReqIdenti req)
        {
            LISTREQUEST res = (LISTREQUEST)req;
            // Both dictionaries are cleared on every answer, even a failed one, so no station from
            // an earlier read survives.
            this.stationPermission.Clear();
            this.stationServicePermission.Clear();

            // A flag of 0 needs ErrCode 4096 and every item code to be -1 or 1; see GetErrFlag.
            int errFlag = this.GetErrFlag(res);
            if (errFlag == 0)
            {
                for (int ii = 0; ii < res.Count; ii++)
                {
                    // Code 1 is a list with no station.
                    if (res.MSGCode(ii) == -1)
                    {
                        // Seeding "" makes every listed station a key. A station seen twice is
                        // just overwritten with the same "".
                        this.stationPermission[res.FD(ii)] = "";
                        this.stationServicePermission[res.FD(ii)] = "";
                    }
                }
            }
            // On an error, or when no list held a station, no second request is sent. EndRead(0)
            // with empty dictionaries then shows an empty grid with no message.
            if (errFlag != 0 || this.stationPermission.Count == 0)
            {
                this.EndRead(errFlag);
                return;
            }

            // Two items go out per station. For example, stations 0002 and 0012 give 1255/0002,
            // EF08/0002, 1255/0012 and EF08/0012.
            LISTREQUEST reqData = new LISTREQUEST();
            foreach (string station in this.stationPermission.Keys)
            {
                reqData.AddtoList("1255", station);
                reqData.AddtoList("EF08", station);
            }
            this.parent.SendRequest(reqData, this.ReadPermissionCallBack);
        }

        /// <summary>
        /// 各局の権限を受信しての処理
        /// </summary>
        private void ReadPermissionCallBack(IReqIdenti req)
        {
            LISTREQUEST res = (LISTREQUEST)req;

            int errFlag = this.GetErrFlag(res);
            // The loop runs only when errFlag is 0. On an error nothing is stored, and EndRead
            // clears both dictionaries anyway.
            for (int ii = 0; errFlag == 0 && ii < res.Count; ii++)
            {
                // Code 1: the device holds no value, which stays "".
                if (res.MSGCode(ii) != -1)
                {
                    continue;
                }
                // An answer with any other command is ignored. A setter given an FD that the
                // station lists did not hold adds it as a new station key.
                if (res.CMD(ii) == "1255")
                {
                    this.SetStationPermission(res.FD(ii), res.SD(ii));
                }
                else if (res.CMD(ii) == "EF08")
                {
                    this.SetStationServicePermission(res.FD(ii), res.SD(ii));
                }
            }
            this.EndRead(errFlag);
        }

        /// <summary>
        /// 0 = 正常、1 = 4098、2 = その他異常 (any item with a code other than -1 or 1)
        /// </summary>
        private int GetErrFlag(LISTREQUEST res)
        {
            // Example: ErrCode 4096 with codes {-1, 1, -1} gives 0, and with {-1, 0} gives 2.
            // ErrCode 4098 gives 1 whatever the items hold, any other ErrCode gives 2, and 4096
            // with no items gives 0.
            switch (res.ErrCode)
            {
                case 4096:
                    for (int ii = 0; ii < res.Count; ii++)
                    {
                        if (res.MSGCode(ii) != -1 && res.MSGCode(ii) != 1)
                        {
                            return 2;
                        }
                    }
                    return 0;
                case 4098:
                    return 1;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// 読み込み終了: a failed read leaves no station shown.
        /// </summary>
        private void EndRead(int errFlag)
        {
            if (errFlag != 0)
            {
                this.stationPermission.Clear();
                this.stationServicePermission.Clear();
            }
            // The grid is redrawn and the controls unlocked before any message box, so the box
            // appears over the final state.
            this.RefreshScreen();
            this.parent.LockControls(false);

            // A flag of 0 shows no message, even when no station was found.
            if (errFlag == 1)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (errFlag == 2)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E002"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 画面の表示更新: one row per station, its permission as L014 to L017; the service value
        /// wins when it isn't empty.
        /// </summary>
        private void RefreshScreen()
        {
            this.dgvUser.Rows.Clear();
            // The keys are copied and sorted so the row order does not depend on the dictionary's
            // order.
            List<string> stations = new List<string>(this.stationPermission.Keys);
            stations.Sort();
            foreach (string station in stations)
            {
                // Example: service "" with permission "2" shows L016, while service "1" with
                // permission "3" shows L015.
                string permission = this.GetStationServicePermission(station);
                if (permission == "")
                {
                    permission = this.GetStationPermission(station);
                }
                string disp = "";
                // A value outside "0" to "3", or "" in both dictionaries, leaves disp "", and the
                // row is still added with an empty permission cell.
                switch (permission)
                {
                    case "0":
                        disp = WebManagerPlugin.GetLocalMsg("L014");
                        break;
                    case "1":
                        disp = WebManagerPlugin.GetLocalMsg("L015");
                        break;
                    case "2":
                        disp = WebManagerPlugin.GetLocalMsg("L016");
                        break;
                    case "3":
                        disp = WebManagerPlugin.GetLocalMsg("L017");
                        break;
                }
                // Rows.Add returns the new row's index, which is used to set the Tag to the raw
                // station key that btnSetting_Click and the Get and Set methods use.
                int index = this.dgvUser.Rows.Add(StringCheck.ChangeStationString(station, false), disp);
                this.dgvUser.Rows[index].Tag = station;
            }
        }
        #endregion

        #region 権限情報
        /// <summary>局の権限 ("" for a station not held)</summary>
        public string GetStationPermission(string station)
        {
            string value;
            // TryGetValue makes an unknown station give "" instead of throwing
            // KeyNotFoundException. A null station still throws ArgumentNullException from
            // Dictionary.
            return this.stationPermission.TryGetValue(station, out value) ? value : "";
        }

        /// <summary>局のサービス権限 ("" for a station not held)</summary>
        public string GetStationServicePermission(string station)
        {
            string value;
            return this.stationServicePermission.TryGetValue(station, out value) ? value : "";
        }

        /// <summary>局の権限を設定する</summary>
        public void SetStationPermission(string station, string value)
        {
            // The indexer adds or replaces. A new key becomes a row at the next RefreshScreen.
            this.stationPermission[station] = value;
        }

        /// <summary>局のサービス権限を設定する</summary>
        public void SetStationServicePermission(string station, string value)
        {
            this.stationServicePermission[station] = value;
        }
        #endregion
    }
}
