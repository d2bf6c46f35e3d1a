/*
 * Reads log-storage settings from the parent's request channel, shows them as a store /
 * don't-store choice and a latest-log time, writes a changed choice back, and opens a download
 * subform. Read goes from ReadDownloadInfo to the ReadDownloadInfoRsult callback, which fills the
 * shared string fields and readFlag and then calls RefreshScreen. Apply chains
 * WriteDownloadInfoCM08, an optional "08" write answered in WriteDownloadInfoResultCM08, then
 * WriteDownloadInfo and its "F60" reply in WriteDownloadInfoResult. Each chain locks the parent's
 * controls before sending and unlocks them in its last callback or on the failure path. Download
 * and Apply are refused until a read has succeeded.
 */
using RENVINIX.Lyra;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RENVINIX.Application
{
    /// <summary>
    /// 通信ログ機能情報設定画面クラスファイル
    /// </summary>
    /// <remarks>
    /// 通信ログ機能情報設定画面を提供するクラスです。
    /// </remarks>
    public partial class FormLog : Form, IFormDisplay
    {
        #region フィールド
        /// <summary>親のフォーム</summary>
        private WebManagerPlugin parent;

        /// <summary>機能ログ保存</summary>
        private string funclogStore;

        /// <summary>通信ログ保存</summary>
        private string weblogStore;

        /// <summary>ログ最新日付情報</summary>
        private string logNewDate;

        /// <summary>ログ既存日付情報</summary>
        private string logOldDate;

        /// <summary>通信ポート</summary>
        private string connectPort;

        /// <summary>読み込み実行済みフラグ</summary>
        private bool readFlag;
        #endregion フィールド

        /// <summary>
        /// コンストラクターです。
        /// </summary>        
        /// <param name="parent">親のフォーム</param>
        public FormLog(WebManagerPlugin parent)
        {
            this.InitializeComponent();
            // The parent supplies every message-box title, the control lock, request sending and
            // page switching, so it must be set before any event handler runs.
            this.parent = parent;
        }

        /// <summary>
        /// 通信ログ機能情報設定画面を表示する画面領域初期化します。
        /// </summary>
        /// <param name="args">受け渡し情報</param>
        public void DisplayForm(object[] args)
        {
        }

        #region コントロールのイベント
        /// <summary>
        /// 「戻る」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // 画面の変更情報チェック
            if (this.IsChangeData())
            {
                // 保存確認メッセージを表示
                if (MessageBox.Show(PCPRO.Common.Message.GetMessage("M015"), this.parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    // 元の画面に戻る
                    return;
                }
            }

            // 管理対象表示
            this.parent.ShowForm(Page.SERVER);
        }

        /// <summary>
        /// 「ダウンロード」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // ダウンロード実行チェック
            if (this.IsDownload() == true)
            {
                // ダウンロードサブフォーム
                SubFormLogDownload subFom = new SubFormLogDownload(this.parent, this);
                // 初期表示パラメータ設定
                subFom.SetParameter(this.logNewDate, this.logOldDate);
                // コントロールロック
                this.parent.LockControls(true);
                // ダウンロードサブフォーム表示
                DialogResult result = subFom.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here once its result has been taken.
                subFom.Dispose();
                // Locked before the dialog opens, as its @DL reply may run inside the dialog's modal
                // loop. On OK WriteDownloadResult releases the lock; otherwise it is released here.
                if (result != DialogResult.OK)
                {
                    this.parent.LockControls(false);
                }
            }
        }

        /// <summary>
        /// 「読込」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Webアクセス用のアカウントチェック
            if (PCPRO.OPProperties.ConnectAccount.Length == 0)
            {
                // Read, Apply and Download all begin with this same account check, and it returns
                // before any lock is taken, so there is nothing to release.
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E031"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 情報情報読み込み
            this.ReadDownloadInfo();
        }

        /// <summary>
        /// 「適用」ボタンがクリックされたときに発生するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Webアクセス用のアカウントチェック
            if (PCPRO.OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E031"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 読み込みフラグチェック
            if (readFlag == false)
            {
                // readFlag is true only after a fully successful read, so Apply cannot send a
                // choice compared against empty or partial fields.
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E011"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // 画面の変更情報チェック
            if (this.IsChangeData() == false)
            {
                // IsChangeData compares the radio buttons with the values last read or written;
                // when nothing differs, M020 is shown and no request is sent.
                MessageBox.Show(PCPRO.Common.Message.GetMessage("M020"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 情報書き込み
            this.WriteDownloadInfoCM08();
        }

        /// <summary>保存先リンククリック</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void lnkDownloadPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is the folder set by WriteDownloadResult; Process.Start hands it to
            // the shell, and any exception it throws is swallowed, so a bad path leaves the screen
            // as it was.
            try
            {
                // 保存先パス
                string dFilePath = ((LinkLabel)sender).Text;

                // エクスプローラー表示
                System.Diagnostics.Process.Start(dFilePath);
            }
            catch
            {
                // エラー発生時は何も行わない
            }
        }
        #endregion

        #region ビジネスロジック
        /// <summary>
        /// 情報読込を行います。
        /// </summary>
        private void ReadDownloadInfo()
        {
            // 情報初期化
            this.funclogStore = "";
            // All values are cleared and readFlag dropped before sending, so a failed or partial
            // reply can never leave earlier data counted as valid.
            this.weblogStore = "";
            this.logNewDate = "";
            this.logOldDate = "";
            this.connectPort = "";
            this.readFlag = false;

            // コントロールロック
            this.parent.LockControls(true);

            // LISTリクエストの作成
            LISTREQUEST req = new LISTREQUEST();
            // The callback matches reply items by the same keys "08", "F60", "F61" and "4030"; the
            // second values are sent as they stand.
            req.AddtoList("08", "1950");
            req.AddtoList("F60", "0001");
            req.AddtoList("F61", "00");
            req.AddtoList("4030", "0");

            // 通信リクエストを送る
            this.parent.SendRequest(req, ReadDownloadInfoRsult);
        }

        /// <summary>
        /// 情報読み込み結果コールバック関数。
        /// </summary>
        /// <param name="req">通信データ</param>
        private void ReadDownloadInfoRsult(IReqIdenti req)
        {
            // transCode 0 means success, 1 leads to message M009, and 2 leads to E002.
            int transCode = 0;

            // 通信データを取得
            LISTREQUEST req2 = (LISTREQUEST)req;

            switch (req2.ErrCode)
            {
                // Items are read only when ErrCode is 4096; every other code goes straight to a
                // message without touching the fields.
                case 4096:
                    for (int d = 0; d < req2.Count; d++)
                    {
                        // 通信（集信）エラー確認
                        if (req2.MSGCode(d) != -1 &&
                            req2.MSGCode(d) != 1)
                        {
                            transCode = 2;
                            break;
                        }

                        string item = req2.CMD(d);
                        string data = req2.SD(d);

                        // Keys other than the four requested ones fall through the switch and are
                        // ignored.
                        switch (item)
                        {
                            case "08":
                                // 機能ログ保存
                                this.funclogStore = data;
                                break;
                            case "F60":
                                // 通信ログ保存
                                this.weblogStore = data;
                                break;
                            case "F61":
                                // ログ時系列データ
                                if (req2.MSGCode(d) == 1)
                                {
                                    // データなしはNULL
                                    this.logOldDate = "";
                                    this.logNewDate = "";
                                }
                                else
                                {
                                    // データの桁数とセパレータチェック
                                    if ((data.Length == 29) && (data.IndexOf('-') == 14))
                                    {
                                        // 既存と最新日付にセットする
                                        this.logOldDate = data.Split('-')[0];
                                        this.logNewDate = data.Split('-')[1];
                                    }
                                    else
                                    {
                                        transCode = 2;
                                        // This break leaves only the inner switch, not the for
                                        // loop, so later items are still stored; transCode is
                                        // never reset, so the read still counts as failed.
                                        break;
                                    }
                                }
                                break;
                            case "4030":
                                // 通信ポートの保存
                                this.connectPort = data;
                                break;
                        }
                    }
                    break;
                // 4098 is the only ErrCode mapped to transCode 1; 4097 and every unlisted code
                // give 2.
                case 4098:
                    transCode = 1;
                    break;
                case 4097:
                default:
                    transCode = 2;
                    break;
            }

            if (transCode == 0)
            {
                this.readFlag = true;
                // RefreshScreen(true) runs only after readFlag is set, so the radio buttons always
                // reflect fully read values.
                this.RefreshScreen(true);
            }
            else
            {
                if (transCode == 1)
                {
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("E002"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // On failure the display is cleared, but fields stored before the failing item
                // keep their values; readFlag stays false, so they are not used for Apply or
                // Download.
                this.RefreshScreen(false);
            }

            // コントロールロック解除
            this.parent.LockControls(false);
        }

        /// <summary>
        /// 情報書き込みを行います。
        /// </summary>
        private void WriteDownloadInfoCM08()
        {
            // First step of the Apply chain; the lock taken below is released only by a failure
            // here or by WriteDownloadInfoResult.
            LISTREQUEST req = new LISTREQUEST();

            // コントロールロック
            this.parent.LockControls(true);

            // 機能ログ初期化
            if ((this.optStore.Checked == true) && (this.funclogStore == "0"))
            {
                // "08" is written with "1" only when Store is chosen and the read "08" value is
                // "0"; in every other case this step is skipped.
                req.AddtoList((int)Category.Setting, "08", "1950", "1");
            }

            // 通信リクエストを送る
            if (req.Count == 0)
            {
                // With nothing to send, the chain goes straight to the "F60" write while the
                // controls stay locked.
                this.WriteDownloadInfo();
            }
            else
            {
                this.parent.SendRequest(req, WriteDownloadInfoResultCM08);
            }
        }

        /// <summary>
        /// 情報書き込み結果コールバック関数。
        /// </summary>
        /// <param name="req">通信データ</param>
        private void WriteDownloadInfoResultCM08(IReqIdenti req)
        {
            int transCode = 0;

            // 通信データを取得
            LISTREQUEST req2 = (LISTREQUEST)req;

            switch (req2.ErrCode)
            {
                case 4096:
                    // Only the first item of the reply is read, and here only item code 0 counts
                    // as success, unlike the read, where -1 and 1 pass.
                    string data = req2.SD(0);
                    if (req2.MSGCode(0) == 0)
                    {
                        // 成功時は画面管理変数情報の変更を行う
                        this.funclogStore = data;
                    }
                    else
                    {
                        transCode = 2;
                    }
                    break;
                case 4098:
                    transCode = 1;
                    break;
                case 4097:
                default:
                    transCode = 2;
                    break;
            }

            // On success the lock is kept and WriteDownloadInfo continues the chain; on failure
            // the lock is released below and "F60" is not written.
            if (transCode == 0)
            {
                // 情報書き込み
                this.WriteDownloadInfo();
            }
            else
            {
                if (transCode == 1)
                {
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (transCode == 2)
                {
                    // This else-if is reached only with transCode 2, since every non-zero path
                    // sets either 1 or 2.
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("E004"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // コントロールロック解除
                this.parent.LockControls(false);
            }
        }

        /// <summary>
        /// 情報書き込みを行います。
        /// </summary>
        private void WriteDownloadInfo()
        {
            LISTREQUEST req = new LISTREQUEST();

            {
                // 通信ログ初期化
                if (this.optStore.Checked == true)
                {
                    // "F60" is sent with "1" for Store and "0" otherwise, including when neither
                    // radio button is checked after a failed read.
                    req.AddtoList((int)Category.Setting, "F60", "0001", "1");
                }
                else
                {
                    req.AddtoList((int)Category.Setting, "F60", "0001", "0");
                }
            }

            // 通信リクエストを送る
            this.parent.SendRequest(req, WriteDownloadInfoResult);
        }

        /// <summary>
        /// 情報書き込み結果コールバック関数。
        /// </summary>
        /// <param name="req">通信データ</param>
        private void WriteDownloadInfoResult(IReqIdenti req)
        {
            int transCode = 0;

            // 通信データを取得
            LISTREQUEST req2 = (LISTREQUEST)req;

            switch (req2.ErrCode)
            {
                case 4096:
                    // The stored value comes from the reply rather than from the radio button, so
                    // later IsChangeData calls compare against what the reply returned.
                    string data = req2.SD(0);
                    if (req2.MSGCode(0) == 0)
                    {
                        // 成功時は画面管理変数情報の変更を行う
                        this.weblogStore = data;
                    }
                    else
                    {
                        transCode = 2;
                    }
                    break;
                case 4098:
                    transCode = 1;
                    break;
                case 4097:
                default:
                    transCode = 2;
                    break;
            }

            if (transCode == 0)
            {
                // M002 follows only when both writes in the chain succeeded; the earlier step
                // shows its own message and stops on failure.
                MessageBox.Show(PCPRO.Common.Message.GetMessage("M002"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (transCode == 1)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (transCode == 2)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E004"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // コントロールロック解除
            this.parent.LockControls(false);
        }

        /// <summary>
        /// 画面の表示更新を行います。
        /// </summary>
        /// <param name="refflag">表示更新を行うか否かのフラグ。</param>
        private void RefreshScreen(bool refflag)
        {
            // The download folder link is hidden on every refresh, so a folder from an earlier
            // download vanishes after a new read.
            this.lblDownloadPathTitle.Visible = false;
            this.lnkDownloadPath.Visible = false;

            if (refflag == true)
            {
                // A function-log value of "0" forces "don't store" whatever weblogStore holds;
                // otherwise only weblogStore "1" selects Store.
                if (this.funclogStore == "0")
                {
                    // 保存しない
                    this.optNotStore.Checked = true;
                }
                else
                {
                    if (this.weblogStore == "1")
                    {
                        // 保存する
                        this.optStore.Checked = true;
                    }
                    else
                    {
                        // 保存しない
                        this.optNotStore.Checked = true;
                    }
                }

                if (this.logNewDate == "")
                {
                    this.txtLatestTime.Text = "";
                }
                else
                {
                    // The new date holds 14 characters when set by the read; for example,
                    // "11112233445566" is shown as "1111/22/33 44:55:66".
                    this.txtLatestTime.Text = this.logNewDate.Substring(0, 4) + "/" + this.logNewDate.Substring(4, 2) + "/" + this.logNewDate.Substring(6, 2) +
                                " " + this.logNewDate.Substring(8, 2) + ":" + this.logNewDate.Substring(10, 2) + ":" + this.logNewDate.Substring(12, 2);
                }
            }
            else
            {
                // Clearing both radio buttons makes IsChangeData return false, so Apply reports no
                // change until a read succeeds.
                this.optStore.Checked = false;
                this.optNotStore.Checked = false;
                this.txtLatestTime.Text = "";
            }
        }

        /// <summary>
        /// 「ダウンロード」実行を行います。
        /// </summary>
        /// <returns>成功でTRUE、失敗でFALSE</returns>
        private bool IsDownload()
        {
            // Webアクセス用のアカウントチェック
            if (PCPRO.OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E031"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The checks run in order and stop at the first failure, so only one message is
                // ever shown.
                return false;
            }

            // 読み込みフラグチェック
            if (readFlag == false)
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E011"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // 通信ポートチェック
            if ((connectPort != "A") && (connectPort != "B"))
            {
                MessageBox.Show(Properties.Resources.MSG007, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // 未取得データ確認
            if ((logNewDate == "") && (logOldDate == ""))
            {
                MessageBox.Show(Properties.Resources.MSG008, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 画面の変更情報チェックを行います。
        /// </summary>
        /// <returns>変更情報がある場合はTRUE</returns>
        private bool IsChangeData()
        {
            // Compares the radio buttons against the last values read or written, in the same way
            // RefreshScreen sets them.
            bool ret = false;

            // 機能ログ情報比較
            if (this.funclogStore == "0")
            {
                // 保存するのチェックをした場合だけ更新情報をONにする
                if (this.optStore.Checked == true)
                {
                    // With function log "0" the screen already shows "don't store", so only
                    // choosing Store counts as a change.
                    ret = true;
                }
            }
            else
            {
                // A change needs Store against "0" or Not Store against "1"; any other weblogStore
                // value never counts. Example: weblogStore "1" with Not Store checked gives true.
                if (((this.optStore.Checked == true) && (this.weblogStore == "0")) ||
                    ((this.optNotStore.Checked == true) && (this.weblogStore == "1")))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// ダウンロード結果を表示コントロールに表示する。
        /// </summary>
        /// <param name="req">受信結果</param>
        public void WriteDownloadResult(IReqIdenti req)
        {
            // 通信データを取得
            LISTREQUEST req2 = (LISTREQUEST)req;

            switch (req2.ErrCode)
            {
                case 4096:
                    // Inside a 4096 reply, the first item's code picks the outcome; only 4096
                    // there counts as a completed download.
                    switch (req2.MSGCode(0))
                    {
                        case 4096:
                            // 保存先リンク設定
                            string dPath = Path.GetDirectoryName(req2.SD(0));
                            this.lnkDownloadPath.Text = dPath;
                            this.lnkDownloadPath.Visible = true;
                            this.lblDownloadPathTitle.Visible = true;

                            // 取得完了時のメッセージ表示
                            MessageBox.Show(Properties.Resources.MSG009, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case 4291:
                            // ファイル数超過時のメッセージ表示
                            MessageBox.Show(Properties.Resources.MSG011, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case 4290:
                            // PATH 数超過時のメッセージ表示
                            MessageBox.Show(Properties.Resources.MSG012, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case 4288:
                            // 総ファイルサイズ超過時のメッセージ表示
                            MessageBox.Show(Properties.Resources.MSG013, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        // Any item code not listed falls back to the general failure message
                        // MSG010, the same one shown for a failing ErrCode.
                        default:
                            // その他の場合は失敗メッセージ表示
                            MessageBox.Show(Properties.Resources.MSG010, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                    }
                    break;
                case 4098:
                    // タイムアウトの場合メッセージ表示
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case 4097:
                default:
                    // 失敗の場合メッセージ表示
                    MessageBox.Show(Properties.Resources.MSG010, this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
            // Runs after every branch, which releases the lock btnDownload_Click kept when the
            // dialog returned OK.
            parent.LockControls(false);
        }
        #endregion
    }
}
