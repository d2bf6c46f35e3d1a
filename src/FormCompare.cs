/*
 * Shows, for every station the host lists, a station value and a service value of one chosen
 * setting side by side in a grid, marks pairs that differ and writes edited cells back. A read is
 * two chained requests: ReadStation fetches the station list into CompareDataList, and its
 * callback calls ReadStationData, whose callback fills each CompareData and redraws through
 * RefreshScreen. selectItem is set only while that second request is built, and it decides the
 * columns, fields and command codes every later method uses. Apply compares grid cells with
 * CompareDataList and sends only changed cells; its callback stores the returned values and
 * recolors the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENVINIX.Application
{
    /// <summary>
    /// 局情報の比較画面
    /// </summary>
    public partial class FormCompare : Form, IFormDisplay
    {
        //plugin
        private WebManagerPlugin parent = null;

        //ホストから読み込んだ情報格納用
        private Dictionary<string, CompareData> CompareDataList = new Dictionary<string, CompareData>();

        //読み込みエラー局を格納
        private List<string> errStationList = new List<string>();

        //選択中設定項目
        string selectItem = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">WebManagerPlugin</param>
        public FormCompare(WebManagerPlugin parent)
        {
            // parent is stored before InitializeComponent and InitControl run; every SendRequest,
            // LockControls and ShowForm call in this form goes through it.
            this.parent = parent;
            InitializeComponent();
            // InitControl fills the item combo and selects index 0; no selection handler is
            // attached, so nothing is read from the host until the read button is pressed.
            InitControl();
            // Both grid handlers are attached after InitializeComponent, while the grid is still
            // empty; together they translate combo cells between the stored Data string and the
            // shown Disp text.
            dgvCompare.CellFormatting += dgvCompare_CellFormatting;
            dgvCompare.CellValueChanged += dgvCompare_CellValueChanged;

            // The label stays blank until CheckDifference writes a count; RefreshScreen blanks it
            // again on every refresh.
            lblDifference.Text = "";
        }

        /// <summary>
        /// 渡されたパラメータを元に、画面を準備する
        /// </summary>
        /// <param name="args">表示に必要な情報の格納された引数リスト</param>
        public void DisplayForm(object[] args)
        {
        }

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public void InitControl()
        {
            //比較データを選択するコンボボックスにアイテムを追加
            cmbSelectData.Items.Clear();
            // Items are added as the text GetLocalMsg returns, and ReadStationData, SetColHeader
            // and the other branches match on that same text, so a key used here must be used
            // unchanged there.
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L027"));
            // The market message is upper-cased before the comparison, so "ja" and "JA" both add
            // the L028 item; without it the combo has one item fewer, and because other methods
            // compare item text, not indexes, they are unaffected by the shift.
            if ("JA".Equals(PCPRO.Common.Message.GetMessage("MARKET").ToUpper()))
            {
                //JA版のみ[局名略称]を表示
                cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L028"));
            }
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L029"));
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L030"));
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L031"));
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L032"));
            // L035 is the last item; btn_Click refuses to read it when CompareVersion("V4")
            // returns a negative value.
            cmbSelectData.Items.Add(WebManagerPlugin.GetLocalMsg("L035"));

            //デフォルトインデックス指定
            cmbSelectData.SelectedIndex = 0;
        }

        /// <summary>
        /// 選択中の項目に応じたヘッダー表記に変更する
        /// </summary>
        public void SetColHeader()
        {
            // selectItem, not the combo, drives the headers, so the grid keeps matching the data
            // it holds after the user picks another item. While selectItem is still "" no branch
            // matches and the columns keep their current visibility and headers.
            if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
            {
                // Text items (L027, L028, L035) show the two text columns and hide the combos;
                // CheckDifference, IsChangeData, IsChangeBeforeApply and WriteStationData read
                // these same columns for them.
                colStationText.Visible = true;
                colServiceText.Visible = true;
                colStationCombo.Visible = false;
                colServiceCombo.Visible = false;
                colStationText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader000");
                colServiceText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader001");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
            {
                colStationText.Visible = true;
                colServiceText.Visible = true;
                colStationCombo.Visible = false;
                colServiceCombo.Visible = false;
                colStationText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader002");
                colServiceText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader003");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
            {
                // Coded items (L029 to L032) use the combo columns instead, whose per-row items
                // SetComboData fills after rows exist.
                colStationText.Visible = false;
                colServiceText.Visible = false;
                colStationCombo.Visible = true;
                colServiceCombo.Visible = true;
                colStationCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader004");
                colServiceCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader005");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")))
            {
                colStationText.Visible = false;
                colServiceText.Visible = false;
                colStationCombo.Visible = true;
                colServiceCombo.Visible = true;
                colStationCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader006");
                colServiceCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader007");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
            {
                colStationText.Visible = false;
                colServiceText.Visible = false;
                colStationCombo.Visible = true;
                colServiceCombo.Visible = true;
                colStationCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader008");
                colServiceCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader009");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
            {
                colStationText.Visible = false;
                colServiceText.Visible = false;
                colStationCombo.Visible = true;
                colServiceCombo.Visible = true;
                colStationCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader010");
                colServiceCombo.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader011");
            }
            else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
            {
                // L035 shares the text columns with the name items; RefreshScreen raises their
                // input limit to 80 for it.
                colStationText.Visible = true;
                colServiceText.Visible = true;
                colStationCombo.Visible = false;
                colServiceCombo.Visible = false;
                colStationText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader012");
                colServiceText.HeaderText = WebManagerPlugin.GetLocalMsg("ColHeader013");
            }
        }


        #region ホスト通信関連

        /// <summary>
        /// 局IDの一覧を読み込む
        /// </summary>
        private void ReadStation()
        {
            // Each of the four entries is sent with an empty value; the callback keeps every reply
            // entry whose MSGCode is -1 as one station.
            RENVINIX.Lyra.LISTREQUEST req = new RENVINIX.Lyra.LISTREQUEST();
            req.AddtoList("@STN1", "");
            req.AddtoList("@STN2", "");
            req.AddtoList("@STN5", "");
            req.AddtoList("@STN6", "");
            // The reply is handled by ReadStationCallBack. The caller has already locked the
            // controls, and every path through this callback and ReadStationDataCallBack ends in
            // RefreshScreen, which unlocks them.
            parent.SendRequest(req, ReadStationCallBack);
        }

        /// <summary>
        /// 局IDの一覧を受信しての処理
        /// </summary>
        /// <param name="req">局IDの一覧リクエスト</param>
        private void ReadStationCallBack(RENVINIX.Lyra.IReqIdenti req)
        {
            RENVINIX.Lyra.LISTREQUEST res = (RENVINIX.Lyra.LISTREQUEST)req;

            //エラー判定
            int errFlag = 0;

            //比較データリストを初期化
            CompareDataList.Clear();
            // errStationList is cleared here, not in ReadStationDataCallBack, so red station marks
            // from one read never carry into the next. Clearing both lists before ErrCode is
            // checked also means a failed read discards the previous stations, and
            // RefreshScreen(false) then empties the grid to match.
            errStationList.Clear();

            // Going by the comments, 0x1000 is a successful send and 0x1002 a missing permission;
            // any other code is treated as a read failure with errFlag 2.
            switch (res.ErrCode)
            {
                case 0x1000:
                    //コマンド送信結果が成功した場合、取得したデータを比較用リストに格納
                    for (int ii = 0; ii < res.Count; ii++)
                    {
                        // Entries with MSGCode 1 are skipped and -1 carries a station number. Any
                        // other code sets errFlag 2 while the loop keeps going, so the stations
                        // added so far are not shown: RefreshScreen(false) runs below.
                        switch (res.MSGCode(ii))
                        {
                            case 1:
                                break;
                            case -1:
                                // FD is converted with the false direction of ChangeStationString,
                                // exactly as in both other callbacks, so lookups in
                                // CompareDataList find the key; the true direction is used
                                // whenever a number goes back to the host.
                                string stationNo = PCPRO.Common.StringCheck.ChangeStationString(res.FD(ii), false);
                                CompareData compareData = new CompareData();
                                compareData.StationNo = stationNo;
                                // Dictionary.Add throws on a key it already holds, so each station
                                // number has to appear only once in this reply.
                                this.CompareDataList.Add(stationNo, compareData);
                                break;
                            default:
                                errFlag = 2;
                                break;
                        }
                    }
                    break;
                case 0x1002:
                    //権限がない場合は操作禁止とする
                    errFlag = 1;
                    break;
                default:
                    errFlag = 2;
                    break;
            }

            switch (errFlag)
            {
                case 0:
                    // A successful but empty list ends the read here with an empty grid and
                    // unlocked controls; ReadStationData is reached only with at least one
                    // station, so its request always has entries from this path.
                    if (CompareDataList.Count == 0)
                    {
                        //局情報が存在しなかった場合は画面制御を戻す
                        RefreshScreen(false);
                    }
                    else
                    {
                        //比較用の局情報を取得する
                        ReadStationData();
                    }
                    break;
                case 1:
                    //権限エラーのメッセージを表示し、super systemのIDのみ操作可という仕様につき、権限エラーの場合画面制御を戻す
                    RefreshScreen(false);
                    // RefreshScreen runs before the modal box, so the controls are already
                    // unlocked and the grid emptied while the message is on screen.
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("M009"),
                                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                // Case 2 and default share the read-failure path; errFlag only ever holds 0, 1 or
                // 2 here.
                case 2:
                default:
                    //読み込みに失敗したため、画面を制御し、エラーメッセージを表示する。
                    RefreshScreen(false);
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E002"),
                        parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }

        /// <summary>
        /// 選択中のデータをホストから読み込む
        /// </summary>
        private void ReadStationData()
        {
            //項目
            string stationCmd = "";
            string serviceCmd = "";
            // Case guards are tested top to bottom and the first match wins. This is the only
            // place selectItem changes, so it names the item whose values are in the grid, and
            // that can differ from the combo once the user picks another item. If nothing matches,
            // both commands stay "" and selectItem keeps its old value.
            switch (cmbSelectData.SelectedItem)
            {
                // The guard compares the boxed SelectedItem with the message text through Equals,
                // which for a string item compares the text itself.
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L027")):
                    // The same pairs of station and service commands appear in IsChangeBeforeApply,
                    // WriteStationData and both callbacks, so a new item has to be added to all of
                    // them.
                    stationCmd = "771";
                    serviceCmd = "EF00";
                    // selectItem gets the same text the combo item holds, so the Apply check
                    // selectItem.Equals(cmbSelectData.SelectedItem) stays true until the user
                    // switches to another item.
                    selectItem = WebManagerPlugin.GetLocalMsg("L027");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L028")):
                    stationCmd = "774";
                    serviceCmd = "EF01";
                    selectItem = WebManagerPlugin.GetLocalMsg("L028");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L029")):
                    stationCmd = "1257";
                    serviceCmd = "EF05";
                    selectItem = WebManagerPlugin.GetLocalMsg("L029");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L030")):
                    stationCmd = "1283";
                    serviceCmd = "EF06";
                    selectItem = WebManagerPlugin.GetLocalMsg("L030");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L031")):
                    stationCmd = "1284";
                    serviceCmd = "EF07";
                    selectItem = WebManagerPlugin.GetLocalMsg("L031");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L032")):
                    stationCmd = "1255";
                    serviceCmd = "EF08";
                    selectItem = WebManagerPlugin.GetLocalMsg("L032");
                    break;
                case var _ when cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L035")):
                    stationCmd = "1286";
                    serviceCmd = "EF09";
                    selectItem = WebManagerPlugin.GetLocalMsg("L035");
                    break;
                default:
                    break;
            }

            // The request carries two entries per station, the station command and then the
            // service command, each with the number converted by ChangeStationString(..., true);
            // with 3 stations it holds 6 entries.
            RENVINIX.Lyra.LISTREQUEST req = new RENVINIX.Lyra.LISTREQUEST();
            foreach (CompareData compareData in CompareDataList.Values)
            {
                req.AddtoList(stationCmd, PCPRO.Common.StringCheck.ChangeStationString(compareData.StationNo, true));
                req.AddtoList(serviceCmd, PCPRO.Common.StringCheck.ChangeStationString(compareData.StationNo, true));
            }
            // ReadStationDataCallBack only fills the CompareData objects that ReadStationCallBack
            // already keyed; it adds no stations.
            parent.SendRequest(req, ReadStationDataCallBack);
        }

        /// <summary>
        /// 局情報取得要求受信後処理
        /// </summary>
        /// <param name="req">情報取得要求</param>
        private void ReadStationDataCallBack(RENVINIX.Lyra.IReqIdenti req)
        {
            RENVINIX.Lyra.LISTREQUEST res = (RENVINIX.Lyra.LISTREQUEST)req;

            //エラー判定
            int errFlag = 0;

            switch (res.ErrCode)
            {
                case 0x1000:
                    // Each reply entry names its own command and station, so the code does not
                    // depend on the order of entries; the command picks the CompareData field that
                    // takes the SD value.
                    for (int ii = 0; ii < res.Count; ii++)
                    {
                        string cmd = res.CMD(ii);
                        string stationNo = PCPRO.Common.StringCheck.ChangeStationString(res.FD(ii), false);
                        switch (res.MSGCode(ii))
                        {
                            case 1:
                                break;
                            case 153:
                                // 条件を満たすデータが存在しない場合の処理 エラー扱いにせず、トップコンボボックス使用時はRefreshScreenに任せる
                                break;
                            case -1:
                                CompareData compareData;
                                // A station that ReadStationCallBack did not list is ignored
                                // rather than added, so the grid holds only listed stations; this
                                // break leaves the MSGCode switch.
                                if (!CompareDataList.ContainsKey(stationNo))
                                {
                                    break;
                                }
                                compareData = CompareDataList[stationNo];
                                // For example, an entry with cmd "1283" for station "0005" sets
                                // StationInternalColor of that station, and one with "EF06" sets
                                // its ServiceInternalColor. A command not listed here changes
                                // nothing.
                                switch (cmd)
                                {
                                    case "771":
                                        compareData.StationName = res.SD(ii);
                                        break;
                                    case "774":
                                        compareData.StationKanji = res.SD(ii);
                                        break;
                                    case "1257":
                                        compareData.StationMyLine = res.SD(ii);
                                        break;
                                    case "1283":
                                        compareData.StationInternalColor = res.SD(ii);
                                        break;
                                    case "1284":
                                        compareData.StationExternalColor = res.SD(ii);
                                        break;
                                    case "1255":
                                        compareData.StationPermission = res.SD(ii);
                                        break;
                                    case "1286":
                                        compareData.StationEMailAddress = res.SD(ii);
                                        break;
                                    case "EF00":
                                        compareData.ServiceName = res.SD(ii);
                                        break;
                                    case "EF01":
                                        compareData.ServiceKanji = res.SD(ii);
                                        break;
                                    case "EF05":
                                        compareData.ServiceMyLine = res.SD(ii);
                                        break;
                                    case "EF06":
                                        compareData.ServiceInternalColor = res.SD(ii);
                                        break;
                                    case "EF07":
                                        compareData.ServiceExternalColor = res.SD(ii);
                                        break;
                                    case "EF08":
                                        compareData.ServicePermission = res.SD(ii);
                                        break;
                                    case "EF09":
                                        compareData.ServiceEMailAddress = res.SD(ii);
                                        break;
                                }
                                break;
                            default:
                                // A failing entry marks its station once, even when both its
                                // station and service entries fail. The station stays in
                                // CompareDataList and is still shown, with "" in any field that
                                // was not received.
                                if (!errStationList.Contains(stationNo))
                                {
                                    errStationList.Add(stationNo);
                                }
                                break;
                        }
                    }
                    break;
                case 0x1002:
                    //権限がない場合は操作禁止とする
                    errFlag = 1;
                    break;
                default:
                    errFlag = 2;
                    break;
            }

            switch (errFlag)
            {
                case 0:
                    // Per-station failures still show the grid. RefreshReadError has to run after
                    // RefreshScreen(true), because it colors rows that RefreshScreen creates and
                    // sorts.
                    if (errStationList.Count > 0)
                    {
                        RefreshScreen(true);
                        RefreshReadError();
                        MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E001"),
                                   parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        RefreshScreen(true);
                    }
                    break;
                case 1:
                    //権限エラーのメッセージを表示し、super systemのIDのみ操作可という仕様につき、権限エラーの場合画面制御を戻す
                    RefreshScreen(false);
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("M009"),
                                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                // A failure code on the whole reply empties the grid, even though CompareDataList
                // still holds the stations from ReadStationCallBack.
                case 2:
                default:
                    //読み込みに失敗したため、画面を制御し、エラーメッセージを表示する。
                    RefreshScreen(false);
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E002"),
                        parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }

        /// <summary>
        /// 局情報の書き込みを行う
        /// </summary>
        /// <param name="changeDataList">書き込みを実施した局およびその書込み内容を持つリスト（改修後）</param>
        private void WriteStationData(List<string> changeDataList)
        {
            RENVINIX.Lyra.LISTREQUEST req = new RENVINIX.Lyra.LISTREQUEST();

            // Each entry is "cmd,station,row" as IsChangeBeforeApply builds it, so "1283,0005,2"
            // reads row 2's station combo. The format needs station numbers without commas, and
            // the row indexes hold because the list is built and used in the same click, with no
            // grid change in between.
            foreach (string data in changeDataList)
            {
                string cmd = data.Split(',')[0];
                // The station number goes back with the true direction of ChangeStationString, the
                // same way ReadStationData sends numbers.
                string userID = PCPRO.Common.StringCheck.ChangeStationString(data.Split(',')[1], true);
                // This parses the index that IsChangeBeforeApply wrote with rowIndex.ToString().
                int rowIndex = int.Parse(data.Split(',')[2]);

                string item = "";
                // The command names the column to read (station text, station combo, service text
                // or service combo), the same pairing RefreshScreen used to fill them. A command
                // not listed leaves item as "" and is sent as a Set entry.
                switch (cmd)
                {
                    case "771":
                    case "774":
                    case "1286":
                        item = dgvCompare["colStationText", rowIndex].Value != null ? dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        break;
                    case "1257":
                    case "1283":
                    case "1284":
                    case "1255":
                        item = dgvCompare["colStationCombo", rowIndex].Value != null ? dgvCompare["colStationCombo", rowIndex].Value.ToString() : "";
                        break;
                    case "EF00":
                    case "EF01":
                    case "EF09":
                        item = dgvCompare["colServiceText", rowIndex].Value != null ? dgvCompare["colServiceText", rowIndex].Value.ToString() : "";
                        break;
                    case "EF05":
                    case "EF06":
                    case "EF07":
                    case "EF08":
                        item = dgvCompare["colServiceCombo", rowIndex].Value != null ? dgvCompare["colServiceCombo", rowIndex].Value.ToString() : "";
                        break;
                }

                // A non-empty value is sent as a Setting entry together with the value. An empty
                // cell, including a null one, becomes a Set entry with no value.
                if (!item.Equals(""))
                {
                    req.AddtoList((int)RENVINIX.Lyra.Category.Setting, cmd, userID, item);
                }
                else
                {
                    req.AddtoList((int)RENVINIX.Lyra.Category.Set, cmd, userID);
                }
            }
            // The grid and CompareDataList are not touched here; WriteStationDataCallBack stores
            // the values that come back from the host.
            parent.SendRequest(req, WriteStationDataCallBack);
        }

        /// <summary>
        /// 局情報書き込み通知要求受信後の処理
        /// </summary>
        /// <param name="req">設定の書き込み通知要求</param>
        private void WriteStationDataCallBack(RENVINIX.Lyra.IReqIdenti req)
        {
            RENVINIX.Lyra.LISTREQUEST res = (RENVINIX.Lyra.LISTREQUEST)req;

            //エラー判定
            int errFlag = 0;

            switch (res.ErrCode)
            {
                case 0x1000:
                    for (int ii = 0; ii < res.Count; ii++)
                    {
                        string cmd = res.CMD(ii);
                        string stationNo = PCPRO.Common.StringCheck.ChangeStationString(res.FD(ii), false);
                        // Here MSGCode 0 marks an entry to store. Any other code sets errFlag 2,
                        // but later entries are still stored, so a partly failed write still
                        // updates the stations that succeeded.
                        switch (res.MSGCode(ii))
                        {
                            case 0:
                                CompareData compareData;
                                if (!CompareDataList.ContainsKey(stationNo))
                                {
                                    break;
                                }
                                compareData = CompareDataList[stationNo];
                                // This is the same command-to-field map as in
                                // ReadStationDataCallBack, so afterwards CompareDataList holds the
                                // values the host sent back for the written cells.
                                switch (cmd)
                                {
                                    case "771":
                                        compareData.StationName = res.SD(ii);
                                        break;
                                    case "774":
                                        compareData.StationKanji = res.SD(ii);
                                        break;
                                    case "1257":
                                        compareData.StationMyLine = res.SD(ii);
                                        break;
                                    case "1283":
                                        compareData.StationInternalColor = res.SD(ii);
                                        break;
                                    case "1284":
                                        compareData.StationExternalColor = res.SD(ii);
                                        break;
                                    case "1255":
                                        compareData.StationPermission = res.SD(ii);
                                        break;
                                    case "1286":
                                        compareData.StationEMailAddress = res.SD(ii);
                                        break;
                                    case "EF00":
                                        compareData.ServiceName = res.SD(ii);
                                        break;
                                    case "EF01":
                                        compareData.ServiceKanji = res.SD(ii);
                                        break;
                                    case "EF05":
                                        compareData.ServiceMyLine = res.SD(ii);
                                        break;
                                    case "EF06":
                                        compareData.ServiceInternalColor = res.SD(ii);
                                        break;
                                    case "EF07":
                                        compareData.ServiceExternalColor = res.SD(ii);
                                        break;
                                    case "EF08":
                                        compareData.ServicePermission = res.SD(ii);
                                        break;
                                    case "EF09":
                                        compareData.ServiceEMailAddress = res.SD(ii);
                                        break;
                                }
                                break;
                            default:
                                errFlag = 2;
                                break;
                        }
                    }
                    break;
                case 0x1002:
                    //権限がない場合は操作禁止とする
                    errFlag = 1;
                    break;
                default:
                    errFlag = 2;
                    break;
            }

            // Controls are unlocked first, then CheckDifference recomputes the marks from the
            // updated CompareDataList, and RefreshErrorCell turns red each text cell that still
            // differs from the stored value, such as one whose write failed and was not sent back.
            parent.LockControls(false);
            CheckDifference();
            RefreshErrorCell();
            switch (errFlag)
            {
                case 0:
                    // The message comes after the refresh, so the grid already shows the final
                    // marks and colors while it is open.
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M002"), parent.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 1:
                    //権限エラーのメッセージを表示し、super systemのIDのみ操作可という仕様につき、権限エラーの場合画面制御を戻す
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("M009"),
                                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 2:
                default:
                    //書き込みに失敗したことをユーザに通知する。
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E003"),
                        parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }
        #endregion

        #region 表示制御関連

        /// <summary>
        /// 画面表示を行う
        /// </summary>
        /// <param name="flag">リストデータ更新の要否</param>
        private void RefreshScreen(bool flag)
        {
            // Display state is reset in a fixed order: blank label, unlock, empty grid, headers
            // for selectItem. With flag false it stops there, which is how every failed or empty
            // read ends.
            lblDifference.Text = "";

            parent.LockControls(false);

            // Clearing the rows also drops their per-cell combo items, so SetComboData later adds
            // items to fresh cells without duplicates.
            dgvCompare.Rows.Clear();

            SetColHeader();

            // RefreshScreen(true) is called only from ReadStationDataCallBack, after
            // CompareDataList has been filled.
            if (flag)
            {
                //局IDの一覧をリスト表示
                foreach (CompareData compareData in this.CompareDataList.Values)
                {
                    //コンボボックスの設定は、データ表示後に行う
                    this.dgvCompare.Rows.Add("", compareData.StationNo);
                }

                // Rows were added in CompareDataList.Values order, and each fill loop below walks
                // the same unchanged dictionary with a counter, so row i gets the values of the
                // i-th station. This pairing holds only because the sort happens after filling.
                if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
                {
                    int index = 0;
                    DataGridViewTextBoxColumn colStation = (DataGridViewTextBoxColumn)dgvCompare.Columns["colStationText"];
                    DataGridViewTextBoxColumn colService = (DataGridViewTextBoxColumn)dgvCompare.Columns["colServiceText"];
                    // Limits are set on every refresh because the L035 branch raises them to 80;
                    // without this, a name item read after L035 would accept 80 characters.
                    colStation.MaxInputLength = 16;
                    colService.MaxInputLength = 16;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationText", index].Value = compareData.StationName;
                        dgvCompare["colServiceText", index].Value = compareData.ServiceName;
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
                {
                    int index = 0;
                    DataGridViewTextBoxColumn colStation = (DataGridViewTextBoxColumn)dgvCompare.Columns["colStationText"];
                    DataGridViewTextBoxColumn colService = (DataGridViewTextBoxColumn)dgvCompare.Columns["colServiceText"];
                    colStation.MaxInputLength = 16;
                    colService.MaxInputLength = 16;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationText", index].Value = compareData.StationKanji;
                        dgvCompare["colServiceText", index].Value = compareData.ServiceKanji;
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
                {
                    // SetComboData has to run before the values are set, because a combo cell is
                    // displayed against the items it holds.
                    SetComboData();
                    int index = 0;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationCombo", index].Value = compareData.StationMyLine;
                        dgvCompare["colServiceCombo", index].Value = compareData.ServiceMyLine;
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")))
                {
                    SetComboData();
                    int index = 0;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationCombo", index].Value = compareData.StationInternalColor;
                        dgvCompare["colServiceCombo", index].Value = compareData.ServiceInternalColor;
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
                {
                    SetComboData();
                    int index = 0;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationCombo", index].Value = compareData.StationExternalColor;
                        dgvCompare["colServiceCombo", index].Value = compareData.ServiceExternalColor;
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
                {
                    SetComboData();
                    int index = 0;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        // Only "0" to "3" and "" are placed in the cell, the values SetComboData
                        // has items for. Any other host value leaves the cell null, which
                        // IsChangeData and IsChangeBeforeApply both read as no change.
                        if (compareData.StationPermission.Equals("0") || compareData.StationPermission.Equals("1")
                            || compareData.StationPermission.Equals("2") || compareData.StationPermission.Equals("3") || compareData.StationPermission.Equals(""))
                        {
                            dgvCompare["colStationCombo", index].Value = compareData.StationPermission;
                        }
                        if (compareData.ServicePermission.Equals("0") || compareData.ServicePermission.Equals("1")
                            || compareData.ServicePermission.Equals("2") || compareData.ServicePermission.Equals("3") || compareData.ServicePermission.Equals(""))
                        {
                            dgvCompare["colServiceCombo", index].Value = compareData.ServicePermission;
                        }
                        index++;
                    }
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
                {
                    int index = 0;
                    DataGridViewTextBoxColumn colStation = (DataGridViewTextBoxColumn)dgvCompare.Columns["colStationText"];
                    DataGridViewTextBoxColumn colService = (DataGridViewTextBoxColumn)dgvCompare.Columns["colServiceText"];
                    // E-mail values get 80 characters instead of the 16 used by the name items.
                    colStation.MaxInputLength = 80;
                    colService.MaxInputLength = 80;
                    foreach (CompareData compareData in CompareDataList.Values)
                    {
                        dgvCompare["colStationText", index].Value = compareData.StationEMailAddress;
                        dgvCompare["colServiceText", index].Value = compareData.ServiceEMailAddress;
                        index++;
                    }
                }
                //局IDソート（加工用）
                dgvCompare.Sort(dgvCompare.Columns["colUserID"], ListSortDirection.Ascending);
                // Sorting by colUserID reorders the rows, so code that needs a station's row looks
                // it up by the colUserID value, not by position. Cell [0,0] exists here because
                // this branch is reached only after ReadStationData, which ReadStationCallBack
                // calls only for a non-empty list.
                dgvCompare.CurrentCell = dgvCompare[0, 0];

                //差異の確認
                CheckDifference();
            }
        }

        /// <summary>
        /// 正常に取得できなかった局について、ブラウザ表示との差異把握のための色づけを行う
        /// </summary>
        public void RefreshReadError()
        {
            // Each failed station colors the first row whose colUserID equals it; a station with
            // no row colors nothing.
            foreach (string stationNo in errStationList)
            {
                for (int index = 0; index < dgvCompare.Rows.Count; index++)
                {
                    if (stationNo.Equals(dgvCompare["colUserID", index].Value.ToString()))
                    {
                        dgvCompare["colUserID", index].Style.ForeColor = Color.Red;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ブラウザと機器の値に差異がある箇所を判定し、色づけを行う
        /// </summary>
        private void CheckDifference()
        {
            // difCnt counts rows, not cells, and each row adds at most 1. The check reads
            // CompareDataList, not the grid cells, so unsaved edits do not change the marks.
            int difCnt = 0;
            for (int ii = 0; ii < dgvCompare.Rows.Count; ii++)
            {
                string stationNo = dgvCompare["colUserID", ii].Value != null ? dgvCompare["colUserID", ii].Value.ToString() : "";
                if (CompareDataList.ContainsKey(stationNo))
                {
                    CompareData compareData = CompareDataList[stationNo];
                    bool isDifferent = false;
                    // A row differs when its service value is non-empty and not equal to its
                    // station value: StationName "A" with ServiceName "B" is marked, but
                    // ServiceName "" is never marked, whatever StationName holds.
                    if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
                    {
                        if (!compareData.ServiceName.Equals("")
                        && !compareData.StationName.Equals(compareData.ServiceName))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
                    {
                        if (!compareData.ServiceKanji.Equals("")
                        && !compareData.StationKanji.Equals(compareData.ServiceKanji))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
                    {
                        if (!compareData.ServiceMyLine.Equals("")
                            && !compareData.StationMyLine.Equals(compareData.ServiceMyLine))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")))
                    {
                        if (!compareData.ServiceInternalColor.Equals("")
                            && !compareData.StationInternalColor.Equals(compareData.ServiceInternalColor))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
                    {
                        if (!compareData.ServiceExternalColor.Equals("")
                            && !compareData.StationExternalColor.Equals(compareData.ServiceExternalColor))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
                    {
                        if (!compareData.ServicePermission.Equals("")
                            && !compareData.StationPermission.Equals(compareData.ServicePermission))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
                    {
                        if (!compareData.ServiceEMailAddress.Equals("")
                        && !compareData.StationEMailAddress.Equals(compareData.ServiceEMailAddress))
                        {
                            isDifferent = true;
                            difCnt++;
                        }
                    }

                    // Unmarked rows are reset explicitly, so a row that was marked before a write
                    // loses its "*" and green once its values agree.
                    if (isDifferent)
                    {
                        dgvCompare["ColChange", ii].Value = "*";
                        dgvCompare["colUserID", ii].Style.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        dgvCompare["ColChange", ii].Value = "";
                        dgvCompare["colUserID", ii].Style.BackColor = SystemColors.Window;
                    }
                }
            }
            // The count goes to string.Format as argument 0 of the L033 text, so 3 differing rows
            // pass "3"; zero rows show the L034 text instead.
            if (difCnt > 0)
            {
                lblDifference.Text = string.Format(WebManagerPlugin.GetLocalMsg("L033"), difCnt.ToString());
            }
            else
            {
                lblDifference.Text = WebManagerPlugin.GetLocalMsg("L034");
            }
        }

        /// <summary>
        /// 書き込みのできなかった局の局名・局名略称に対してエラー色を設定する
        /// </summary>
        private void RefreshErrorCell()
        {
            // Only the text items fill the host values. For combo items both stay "", and the text
            // cells, never filled for those items, also read as "", so every text cell is set
            // black.
            for (int ii = 0; ii < dgvCompare.Rows.Count; ii++)
            {
                string stationNo = dgvCompare["colUserID", ii].Value != null ? dgvCompare["colUserID", ii].Value.ToString() : "";
                if (CompareDataList.ContainsKey(stationNo))
                {
                    //本体から取得したデータ
                    string stationHostValue = ""; //局名
                    string serviceHostValue = ""; //局名略称
                    if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
                    {
                        stationHostValue = CompareDataList[stationNo].StationName;
                        serviceHostValue = CompareDataList[stationNo].ServiceName;
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
                    {
                        stationHostValue = CompareDataList[stationNo].StationKanji;
                        serviceHostValue = CompareDataList[stationNo].ServiceKanji;
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
                    {
                        stationHostValue = CompareDataList[stationNo].StationEMailAddress;
                        serviceHostValue = CompareDataList[stationNo].ServiceEMailAddress;
                    }

                    //画面で表示している情報
                    string stationText = dgvCompare["colStationText", ii].Value != null ? dgvCompare["colStationText", ii].Value.ToString() : "";
                    string serviceText = dgvCompare["colServiceText", ii].Value != null ? dgvCompare["colServiceText", ii].Value.ToString() : "";

                    // A cell turns red when its text differs from CompareDataList, which after a
                    // write holds only the returned values: a typed "B" whose write was rejected
                    // still differs from the stored "A" and turns red.
                    if (!stationText.Equals(stationHostValue))
                    {
                        dgvCompare["colStationText", ii].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        dgvCompare["colStationText", ii].Style.ForeColor = Color.Black;
                    }
                    if (!serviceText.Equals(serviceHostValue))
                    {
                        dgvCompare["colServiceText", ii].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        dgvCompare["colServiceText", ii].Style.ForeColor = Color.Black;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 書き込んでいない変更項目の有無を返す（差異解析表示用）
        /// </summary>
        /// <returns>書き込み不要項目＋変更ありの場合はtrue、そうでない場合はfalse</returns>
        private bool IsChangeData()
        {
            // Returns true at the first row with a difference. It is asked before a read and
            // before leaving the page, where true requires a Yes from the user before going on.
            bool flag = false;
            for (int rowIndex = 0; rowIndex < this.dgvCompare.Rows.Count; rowIndex++)
            {
                string stationNo = this.dgvCompare["colUserID", rowIndex].Value != null ?
                    this.dgvCompare["colUserID", rowIndex].Value.ToString() : "";

                string stationItem = "";
                string serviceItem = "";

                if (CompareDataList.ContainsKey(stationNo))
                {
                    CompareData gridCompareData = CompareDataList[stationNo];
                    if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ? this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ? this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";
                        // Text items read a null cell as "", so clearing a cell whose host value
                        // is non-empty counts as a change.
                        if (!stationItem.Equals(gridCompareData.StationName) || !serviceItem.Equals(gridCompareData.ServiceName))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ? this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ? this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";
                        if (!stationItem.Equals(gridCompareData.StationKanji) || !serviceItem.Equals(gridCompareData.ServiceKanji))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
                    {
                        // For combo items a null cell is skipped, which matches RefreshScreen
                        // leaving unknown permission values null; only a cell that holds a
                        // different value counts.
                        if (this.dgvCompare["colStationCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colStationCombo", rowIndex].Value.ToString().Equals(gridCompareData.StationMyLine))
                        {
                            flag = true;
                        }
                        if (this.dgvCompare["colServiceCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colServiceCombo", rowIndex].Value.ToString().Equals(gridCompareData.ServiceMyLine))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")))
                    {
                        if (this.dgvCompare["colStationCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colStationCombo", rowIndex].Value.ToString().Equals(gridCompareData.StationInternalColor))
                        {
                            flag = true;
                        }
                        if (this.dgvCompare["colServiceCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colServiceCombo", rowIndex].Value.ToString().Equals(gridCompareData.ServiceInternalColor))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
                    {
                        if (this.dgvCompare["colStationCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colStationCombo", rowIndex].Value.ToString().Equals(gridCompareData.StationExternalColor))
                        {
                            flag = true;
                        }
                        if (this.dgvCompare["colServiceCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colServiceCombo", rowIndex].Value.ToString().Equals(gridCompareData.ServiceExternalColor))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
                    {
                        if (this.dgvCompare["colStationCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colStationCombo", rowIndex].Value.ToString().Equals(gridCompareData.StationPermission))
                        {
                            flag = true;
                        }
                        if (this.dgvCompare["colServiceCombo", rowIndex].Value != null &&
                            !this.dgvCompare["colServiceCombo", rowIndex].Value.ToString().Equals(gridCompareData.ServicePermission))
                        {
                            flag = true;
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ? this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ? this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";
                        if (!stationItem.Equals(gridCompareData.StationEMailAddress) || !serviceItem.Equals(gridCompareData.ServiceEMailAddress))
                        {
                            flag = true;
                        }
                    }
                }
                // flag is never reset between rows, so breaking here ends the scan at the first
                // changed row.
                if (flag)
                {
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// 書き込みを実施する項目の有無を判定する
        /// </summary>
        /// <param name="changeDataList">書き込みを行う項目の格納リスト</param>
        /// <returns>変更があった場合はtrue、変更がなかった場合はfalse</returns>
        private bool IsChangeBeforeApply(out List<string> changeDataList)
        {
            // Unlike IsChangeData, this scans every row and records each changed cell as
            // "cmd,station,row", up to two entries per row: row 4 of station "0007" with both
            // names edited gives "771,0007,4" and "EF00,0007,4".
            changeDataList = new List<string>();
            for (int rowIndex = 0; rowIndex < this.dgvCompare.Rows.Count; rowIndex++)
            {
                string stationNo = this.dgvCompare["colUserID", rowIndex].Value != null ?
                    this.dgvCompare["colUserID", rowIndex].Value.ToString() : "";

                string stationItem = "";
                string serviceItem = "";

                // Rows whose station has no CompareData produce no entry.
                if (this.CompareDataList.ContainsKey(stationNo))
                {
                    CompareData compareData = this.CompareDataList[stationNo];

                    if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L027")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ?
                                    this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";

                        // Each side is compared on its own, so editing only the service name lists
                        // only the EF00 entry.
                        if (!stationItem.Equals(compareData.StationName))
                        {
                            changeDataList.Add("771," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceName))
                        {
                            changeDataList.Add("EF00," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    //「局名略称」（２行目）
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L028")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ?
                                    this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";

                        if (!stationItem.Equals(compareData.StationKanji))
                        {
                            changeDataList.Add("774," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceKanji))
                        {
                            changeDataList.Add("EF01," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    //「運用ライン」（３行目）
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
                    {
                        // Combo cells hold the Data string that CellValueChanged stores, so the
                        // comparison is made against the host's raw value, not the display text.
                        stationItem = this.dgvCompare["colStationCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colStationCombo", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceCombo", rowIndex].Value.ToString() : "";

                        if (!stationItem.Equals(compareData.StationMyLine))
                        {
                            changeDataList.Add("1257," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceMyLine))
                        {
                            changeDataList.Add("EF05," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    //「表示灯内色設定」（４行目）
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")))
                    {
                        stationItem = this.dgvCompare["colStationCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colStationCombo", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceCombo", rowIndex].Value.ToString() : "";

                        if (!stationItem.Equals(compareData.StationInternalColor))
                        {
                            changeDataList.Add("1283," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceInternalColor))
                        {
                            changeDataList.Add("EF06," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    //「表示灯外色設定」（５行目）
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
                    {
                        stationItem = this.dgvCompare["colStationCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colStationCombo", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceCombo", rowIndex].Value.ToString() : "";

                        if (!stationItem.Equals(compareData.StationExternalColor))
                        {
                            changeDataList.Add("1284," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceExternalColor))
                        {
                            changeDataList.Add("EF07," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    //「開局/閉局設定（SlotPro5用）」（６行目）
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
                    {
                        // A null cell holds a host value that no item shows, so, as in
                        // IsChangeData, it is no change.
                        stationItem = this.dgvCompare["colStationCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colStationCombo", rowIndex].Value.ToString() : compareData.StationPermission;
                        serviceItem = this.dgvCompare["colServiceCombo", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceCombo", rowIndex].Value.ToString() : compareData.ServicePermission;

                        if (!stationItem.Equals(compareData.StationPermission))
                        {
                            changeDataList.Add("1255," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServicePermission))
                        {
                            changeDataList.Add("EF08," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                    else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L035")))
                    {
                        stationItem = this.dgvCompare["colStationText", rowIndex].Value != null ?
                                    this.dgvCompare["colStationText", rowIndex].Value.ToString() : "";
                        serviceItem = this.dgvCompare["colServiceText", rowIndex].Value != null ?
                                    this.dgvCompare["colServiceText", rowIndex].Value.ToString() : "";

                        if (!stationItem.Equals(compareData.StationEMailAddress))
                        {
                            changeDataList.Add("1286," + stationNo + "," + rowIndex.ToString());
                        }
                        if (!serviceItem.Equals(compareData.ServiceEMailAddress))
                        {
                            changeDataList.Add("EF09," + stationNo + "," + rowIndex.ToString());
                        }
                    }
                }
            }

            // An empty list returns false, and btn_Click then locks nothing, sends nothing and
            // shows no message.
            if (changeDataList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows a combo cell's value as the Disp of its item. Mono's grid does not look up the
        /// ValueMember and DisplayMember of a cell's own items, so this and CellValueChanged do.
        /// </summary>
        private void dgvCompare_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row -1 is the header, so a negative e.RowIndex returns at once; cells that are not
            // combo cells and null values also pass through unformatted.
            DataGridViewComboBoxCell cell = e.RowIndex < 0 ? null : dgvCompare[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
            if (cell == null || e.Value == null)
            {
                return;
            }
            foreach (ComboData item in cell.Items)
            {
                // Data.Equals compares strings, so a stored "2" in a lamp color cell shows the
                // LampColor002 text, while a value with no item is shown as it is. For "", the
                // station column shows its own empty item and the service column a different one,
                // because each column holds one "" item.
                if (item.Data.Equals(e.Value))
                {
                    e.Value = item.Disp;
                    e.FormattingApplied = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the Data of the item chosen in a combo cell, where the grid (as Mono's does)
        /// stored its Disp.
        /// </summary>
        private void dgvCompare_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This runs for every value change, including the ones RefreshScreen makes in code
            // while filling rows.
            DataGridViewComboBoxCell cell = e.RowIndex < 0 ? null : dgvCompare[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
            if (cell == null)
            {
                return;
            }
            foreach (ComboData item in cell.Items)
            {
                // A value equal to an item's Disp is replaced by that item's Data, so picking the
                // LampColor003 text stores "3". Setting cell.Value raises this event again; that
                // second pass finds the Data string and ends, as long as no display text equals a
                // data string.
                if (item.Disp.Equals(cell.Value))
                {
                    cell.Value = item.Data;
                    break;
                }
            }
        }

        /// <summary>
        /// 選択した項目に応じたComboBoxの中身を設定する
        /// </summary>
        private void SetComboData()
        {
            // Items are added per cell, not per column, and because ComboData is a struct each
            // Items.Add stores its own boxed copy. Rows must already exist, and each call relies
            // on RefreshScreen having just cleared the grid so that items are not added twice.
            for (int rowIndex = 0; rowIndex < dgvCompare.Rows.Count; rowIndex++)
            {
                DataGridViewComboBoxCell colStationCombo = (DataGridViewComboBoxCell)dgvCompare.Rows[rowIndex].Cells["colStationCombo"];
                DataGridViewComboBoxCell colServiceCombo = (DataGridViewComboBoxCell)dgvCompare.Rows[rowIndex].Cells["colServiceCombo"];
                // ValueMember and DisplayMember name the ComboData properties; the two grid
                // handlers above perform the same mapping by hand.
                colStationCombo.ValueMember = "Data";
                colStationCombo.DisplayMember = "Disp";
                colServiceCombo.ValueMember = "Data";
                colServiceCombo.DisplayMember = "Disp";
                ComboData cmbData;
                if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L029")))
                {
                    //通常
                    cmbData = new ComboData();
                    cmbData.Data = "0";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine000");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //親子カード
                    cmbData = new ComboData();
                    cmbData.Data = "1";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine001");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //WEB
                    cmbData = new ComboData();
                    cmbData.Data = "2";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine002");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //APPLI
                    cmbData = new ComboData();
                    cmbData.Data = "3";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine003");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //なし
                    cmbData = new ComboData();
                    // Each column gets one "" item with its own text, MyLine004 for the station
                    // column and MyLine005 for the service column, so an empty value reads
                    // differently in the two columns.
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine004");
                    colStationCombo.Items.Add(cmbData);
                    //なし（局）
                    cmbData = new ComboData();
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("MyLine005");
                    colServiceCombo.Items.Add(cmbData);
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L030")) || 
                    selectItem.Equals(WebManagerPlugin.GetLocalMsg("L031")))
                {
                    //無地
                    cmbData = new ComboData();
                    cmbData.Data = "0";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor000");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //黄緑
                    cmbData = new ComboData();
                    cmbData.Data = "1";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor001");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //黄
                    cmbData = new ComboData();
                    cmbData.Data = "2";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor002");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //橙
                    cmbData = new ComboData();
                    cmbData.Data = "3";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor003");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //赤
                    cmbData = new ComboData();
                    cmbData.Data = "4";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor004");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //桃
                    cmbData = new ComboData();
                    cmbData.Data = "5";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor005");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //紫
                    cmbData = new ComboData();
                    cmbData.Data = "6";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor006");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //緑
                    cmbData = new ComboData();
                    cmbData.Data = "7";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor007");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //なし
                    cmbData = new ComboData();
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor008");
                    colStationCombo.Items.Add(cmbData);
                    //なし（局）
                    cmbData = new ComboData();
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("LampColor009");
                    colServiceCombo.Items.Add(cmbData);
                }
                else if (selectItem.Equals(WebManagerPlugin.GetLocalMsg("L032")))
                {
                    //通常ファイル参照OKと開局・閉局操作OK
                    cmbData = new ComboData();
                    // These four codes and "" are the only values RefreshScreen places in
                    // permission cells; any other code has no item here.
                    cmbData.Data = "0";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission000");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //　通常ファイル参照OKと開局・閉局操作NG
                    cmbData = new ComboData();
                    cmbData.Data = "1";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission001");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //　通常ファイル参照NGと開局・閉局操作OK
                    cmbData = new ComboData();
                    cmbData.Data = "2";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission002");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //　通常ファイル参照NGと開局・閉局操作NG
                    cmbData = new ComboData();
                    cmbData.Data = "3";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission003");
                    colStationCombo.Items.Add(cmbData);
                    colServiceCombo.Items.Add(cmbData);
                    //なし
                    cmbData = new ComboData();
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission004");
                    colStationCombo.Items.Add(cmbData);
                    //なし（局）
                    cmbData = new ComboData();
                    cmbData.Data = "";
                    cmbData.Disp = WebManagerPlugin.GetLocalMsg("Permission005");
                    colServiceCombo.Items.Add(cmbData);
                }
            }
        }

        #region ボタンイベント
        /// <summary>
        /// 「読込」ボタン、「書込」ボタンの押下時の処理
        /// </summary>
        /// <param name="sender">押下したボタン</param>
        /// <param name="e">イベント</param>
        private void btn_Click(object sender, EventArgs e)
        {
            // Both buttons need a connected account; an empty ConnectAccount stops either one
            // before anything is locked.
            if (PCPRO.OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E031"), parent.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Button btn = (Button)sender;

            // Both buttons share this handler and are told apart by Name.
            if (btn.Name == btnRead.Name)
            {
                //選択項目がL035かつ後方互換機能制限解除前
                if (cmbSelectData.SelectedItem.Equals(WebManagerPlugin.GetLocalMsg("L035")) && PCPRO.OPProperties.CompareVersion("V4") < 0)
                {
                    MessageBox.Show(this, WebManagerPlugin.GetLocalMsg("MSG021"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A read rebuilds the grid from the host, so unsaved edits found by IsChangeData
                // require a Yes; No keeps the edits and reads nothing.
                if (IsChangeData() && DialogResult.Yes != MessageBox.Show(PCPRO.Common.Message.GetMessage("M014"), parent.Text,
                              MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    return;
                }
                // Controls stay locked until RefreshScreen or WriteStationDataCallBack unlocks
                // them.
                parent.LockControls(true);
                ReadStation();
            }
            else if (btn.Name == btnApply.Name)
            {
                // データがない場合は書き込み不可
                if (dgvCompare.Rows.Count == 0 || !selectItem.Equals(cmbSelectData.SelectedItem))
                {
                    MessageBox.Show(this, PCPRO.Common.Message.GetMessage("E011"), parent.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // データチェック
                List<string> changeDataList;
                // With no changes, nothing is locked or sent.
                if (IsChangeBeforeApply(out changeDataList))
                {
                    // 書き込み中は操作不可とする
                    parent.LockControls(true);
                    WriteStationData(changeDataList);
                }
            }
        }

        /// <summary>
        /// 戻るボタンを押下したときの動作
        /// </summary>
        /// <param name="sender">戻る</param>
        /// <param name="e">イベント</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // 編集状態のグリッドビューから抜けてから判定を行う（入力直後の内容判定のため）
            dgvCompare.EndEdit();

            // After EndEdit, IsChangeData sees the text just typed; true requires a Yes before
            // ShowForm leaves this page.
            if (IsChangeData() && DialogResult.Yes != MessageBox.Show(PCPRO.Common.Message.GetMessage("M015"), parent.Text,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                return;
            }

            this.parent.ShowForm(Page.SERVER);
        }
        #endregion

        /// <summary>
        /// サービス側の列の編集可否を切り替える
        /// </summary>
        /// <param name="sender">チェックボックス</param>
        /// <param name="e">イベント</param>
        private void chkEditService_CheckedChanged(object sender, EventArgs e)
        {
            // Only the service columns toggle. Unchecked means read-only, which matches the
            // designer's ReadOnly setting for both service columns at start, and the station
            // columns stay editable as the designer sets them.
            CheckBox check = (CheckBox)sender;
            colServiceText.ReadOnly = !check.Checked;
            colServiceCombo.ReadOnly = !check.Checked;
        }

        /// <summary>
        /// コンボボックスアイテムの型定義
        /// </summary>
        private struct ComboData
        {
            private string disp;
            private string data;

            public string Disp
            {
                get { return this.disp; }
                set { this.disp = value; }
            }

            public string Data
            {
                get { return this.data; }
                set { this.data = value;}
            }

            /// <summary>
            /// ToString returns Disp, so any list that shows an item through ToString shows its
            /// display text.
            /// </summary>
            public override string ToString()
            {
                return this.disp;
            }
        }

        /// <summary>
        /// 比較用の情報を格納するためのクラス
        /// </summary>
        public class CompareData
        {
            /// <summary>
            /// Every field starts as "", so the Equals comparisons in CheckDifference, IsChangeData
            /// and RefreshErrorCell do not run on null for a field the host never sent.
            /// </summary>
            public CompareData()
            {
                // StationNo is the key under which ReadStationCallBack stores this object in
                // CompareDataList, and the value shown in colUserID.
                StationNo = "";
                
                StationName = "";
                StationKanji = "";
                StationMyLine = "";
                StationInternalColor = "";
                StationExternalColor = "";
                StationPermission = "";
                StationEMailAddress = "";

                ServiceName = "";
                ServiceKanji = "";
                ServiceMyLine = "";
                ServiceInternalColor = "";
                ServiceExternalColor = "";
                ServicePermission = "";
                ServiceEMailAddress = "";
            }
            public string StationNo { get; set; }

            /// <summary>
            /// Each Station field pairs with the Service field of the same suffix; CheckDifference,
            /// IsChangeData and IsChangeBeforeApply compare exactly these pairs.
            /// </summary>
            public string StationName { get; set; }
            
            public string StationKanji { get; set; }
            
            public string StationMyLine { get; set; }
            
            public string StationInternalColor { get; set; }
            
            public string StationExternalColor { get; set; }
            
            public string StationPermission { get; set; }
            
            public string StationEMailAddress { get; set; }

            public string ServiceName { get; set; }
            
            public string ServiceKanji { get; set; }
            
            public string ServiceMyLine { get; set; }
            
            public string ServiceInternalColor { get; set; }
            
            public string ServiceExternalColor { get; set; }
            
            public string ServicePermission { get; set; }
            
            public string ServiceEMailAddress { get; set; }
        }
    }
}
