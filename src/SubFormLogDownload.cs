/*
 * Collects a save path and an optional date range, then runs a chain of asynchronous requests
 * through parent.SendRequest, with each callback choosing the next step. CheckDownloadStatus reads
 * the F61/03 status, StopDownload may set it to "1", WriteDownloadDate writes the F61/01 and
 * F61/02 entries, and WriteDownload sends the path and closes the dialog. Every callback maps
 * ErrCode the same way: 4096 is checked further, 4098 shows message M009, and 4097 or anything
 * else shows MSG010. The form stays disabled for the whole chain, and every branch that ends the
 * chain enables it again. SetParameter lets the caller seed both date pickers from yyyyMMdd
 * strings.
 */
using System;
using System.Windows.Forms;
using RENVINIX.Lyra;
using PCPRO;
using PCPRO.Common;
using RENVINIX.Application.Properties;

namespace RENVINIX.Application
{
    /// <summary>LOG DOWNLOAD画面</summary> 
    public partial class SubFormLogDownload : Form
    {
        /// <summary>LOGファイル名.前方一致部分</summary>
        private const string DL_FILE_NAME = "Weblog_";
        /// <summary>LOGファイル名.後方一致部分</summary>
        private const string DL_FILE_EXT = ".txt";
        /// <summary>WebManagerプラグイン</summary>
        private WebManagerPlugin parent;
        /// <summary>LOG画面</summary>
        private FormLog formLog;

        /// <summary>LOG DOWNLOAD画面</summary>
        public SubFormLogDownload(WebManagerPlugin parent, FormLog formLog)
        {
            this.InitializeComponent();

            this.parent = parent;
            this.formLog = formLog;
            // Cancel stays the result unless WriteDownload sets OK after it hands off the download
            // request, and btnCancel_Click sets Cancel again explicitly.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>読込時処理</summary>
        private void SubFormLogDownload_Load(object sender, EventArgs e)
        {
            // The designer leaves optAll unchecked, so checking it here raises
            // optAll_CheckedChanged and the range controls start disabled; WriteDownloadDate then
            // sends no dates unless the user picks optSpecify.
            this.optAll.Checked = true;
        }

        /// <summary>ダウンロード期間.指定しないラジオボタンがチェックされた時処理</summary>
        private void optAll_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers and their three labels are disabled together so the range cannot be
            // edited while it is ignored; IsDownload and WriteDownloadDate both skip the pickers
            // in this mode.
            this.dtStart.Enabled = false;
            this.dtEnd.Enabled = false;
            this.lblStartTime.Enabled = false;
            this.lblEndTime.Enabled = false;
            this.lblHyphen.Enabled = false;
        }

        /// <summary>ダウンロード期間.指定したラジオボタンがチェックされた時処理</summary>
        private void optSpecify_CheckedChanged(object sender, EventArgs e)
        {
            // Re-enables the same five controls that optAll_CheckedChanged disables.
            this.dtStart.Enabled = true;
            this.dtEnd.Enabled = true;
            this.lblStartTime.Enabled = true;
            this.lblEndTime.Enabled = true;
            this.lblHyphen.Enabled = true;
        }

        /// <summary>RefButtonクリック時処理</summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            DateTime addTime = DateTime.Now;
            // Builds MMddHHmm with zero padding and no year; for example, month 3, day 5 at 14:07
            // gives "03051407", so the suggested name is Weblog_ + account + _03051407.txt.
            string downloadTime = addTime.Month.ToString("d2") + addTime.Day.ToString("d2") + addTime.Hour.ToString("d2") + addTime.Minute.ToString("d2");
            dialog.FileName = DL_FILE_NAME + OPProperties.ConnectAccount + "_" + downloadTime + DL_FILE_EXT;
            dialog.Filter = Resources.L007;

            DialogResult result = dialog.ShowDialog();
            // Only an OK result replaces the path. txtDownloadPath is read-only with shortcuts
            // disabled, so this dialog is the only place in this form that sets it. The dialog
            // only picks a name and writes no file here.
            if (result == DialogResult.OK)
            {
                this.txtDownloadPath.Text = dialog.FileName;
            }
            dialog.Dispose();
        }

        /// <summary>Downloadクリック時処理</summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // IsDownload shows its own warning when it refuses, so nothing more is needed here; on
            // success the request chain starts and the form stays disabled until a callback ends
            // it.
            if (!this.IsDownload()) { return; }
            this.CheckDownloadStatus();
        }

        /// <summary>キャンセルクリック時処理</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
           this.DialogResult = DialogResult.Cancel;
           this.Close();
        }

        /// <summary>LOG画面から受け取る値設定処理</summary>
        public void SetParameter(string newDate, string oldDate)
        {
            try
            {
                // Both strings must be at least eight characters in yyyyMMdd layout: characters
                // 0-3 are the year, 4-5 the month and 6-7 the day. oldDate feeds the start picker
                // and newDate the end picker.
                int year = int.Parse(oldDate.Substring(0, 4));
                int month = int.Parse(oldDate.Substring(4, 2));
                int day = int.Parse(oldDate.Substring(6, 2));
                DateTime dt = new DateTime(year, month, day);

                this.dtStart.Value = dt;

                year = int.Parse(newDate.Substring(0, 4));
                month = int.Parse(newDate.Substring(4, 2));
                day = int.Parse(newDate.Substring(6, 2));
                dt = new DateTime(year, month, day);

                this.dtEnd.Value = dt;
            }
            catch
            {
                // Any failure lands here and sets both pickers to now, even if dtStart was already
                // set from oldDate. Failures include a null or short string, non-digits, an
                // impossible day, or a value the picker rejects as out of range.
                DateTime now = DateTime.Now;
                this.dtStart.Value = now;
                this.dtEnd.Value = now;
            }
        }

        /// <summary>ダウンロード可否判定処理</summary>
        private bool IsDownload()
        {
            // 未接続処理
            if (OPProperties.ConnectAccount == "")
            {
                MessageBox.Show(PCPRO.Common.Message.GetMessage("E031"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // ダウンロード先未指定処理
            if (this.txtDownloadPath.Text == "")
            {
                MessageBox.Show(Resources.MSG015, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // ダウンロード開始日 ＞ ダウンロード終了日処理
            if (this.optSpecify.Checked)
            {
                // Full DateTime values are compared, time of day included. Equal start and end
                // pass; only a start later than the end is refused.
                DateTime startDt = this.dtStart.Value;
                DateTime endDt = this.dtEnd.Value;
                if(startDt.CompareTo(endDt) > 0)
                {
                    MessageBox.Show(Resources.MSG016, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>ダウンロード状態確認処理</summary>
        private void CheckDownloadStatus()
        {
            // Disabling the form here blocks a second click while requests are in flight; each
            // result handler that stops the chain sets Enabled back to true.
            this.Enabled = false;
            LISTREQUEST req = new LISTREQUEST();

            // This two-argument entry has no category or value; its answer comes back in SD(0),
            // which CheckDownloadStatusResult reads as the download status.
            req.AddtoList("F61", "03");
            parent.SendRequest(req, this.CheckDownloadStatusResult);
        }

        /// <summary>ダウンロード状態確認処理結果判定処理</summary>
        private void CheckDownloadStatusResult(IReqIdenti req)
        {
            // These local codes only route the second switch. Every ErrCode branch assigns
            // nextProcessMode, so its initial 0 never decides the route.
            const int MODE_DL_WRITE = 0;
            const int MODE_DL_START = 1;
            const int MODE_DL_NO = 2;
            const int MODE_DL_MAX = 3;
            const int MODE_EXCEPT = 4;

            int nextProcessMode = 0;
            LISTREQUEST result = (LISTREQUEST)req;

            // 結果判定
            switch (result.ErrCode)
            {
                // Here success is MSGCode(0) == -1, whereas StopDownloadResult and
                // WriteDownloadDateResult expect 0; any other code goes to MODE_EXCEPT.
                case 4096:
                    // 通常
                    if (result.MSGCode(0) == -1)
                    {
                        // A status of "0" asks MSG020 with No as the default button: Yes goes
                        // through StopDownload before the dates are written, and No only unlocks
                        // the form. Any other status skips the question and writes the dates at
                        // once.
                        if (result.SD(0) == "0")
                        {
                            // ダウンロード状態=0の場合
                            DialogResult resultMessage = MessageBox.Show(Resources.MSG020, parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                            if (resultMessage == DialogResult.Yes)
                            {
                                nextProcessMode = MODE_DL_START;
                            }
                            else
                            {
                                nextProcessMode = MODE_DL_NO;
                            }
                        }
                        else
                        {
                            // ダウンロード状態 = 0以外の場合
                            nextProcessMode = MODE_DL_WRITE;
                        }
                    }
                    else
                    {
                        // データ無以外の異常
                        nextProcessMode = MODE_EXCEPT;
                    }
                    break;

                case 4098:
                    // WebManager側エラー
                    nextProcessMode = MODE_DL_MAX;
                    break;

                // Busy is handled like any other error: MSG010 is shown and the form is unlocked,
                // with no retry.
                case 4097:
                    // ビジー
                    nextProcessMode = MODE_EXCEPT;
                    break;

                default:
                    // 上記以外のエラー
                    nextProcessMode = MODE_EXCEPT;
                    break;
            }

            // 判定結果により処理分け
            switch (nextProcessMode)
            {
                case MODE_DL_WRITE:
                    // 日付登録
                    this.WriteDownloadDate();
                    break;

                case MODE_DL_START:
                    // ダウンロード中とする処理
                    this.StopDownload();
                    break;

                case MODE_DL_NO:
                    // ロック解除
                    this.Enabled = true;
                    break;

                case MODE_DL_MAX:
                    // WebManagerログ処理数が最大
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Enabled = true;
                    break;

                case MODE_EXCEPT:
                default:
                    MessageBox.Show(Resources.MSG010, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Enabled = true;
                    break;
            }

            return;
        }

        /// <summary>ログデータダウンロード状態設定処理</summary>
        private void StopDownload()
        {
            LISTREQUEST req = new LISTREQUEST();

            // This Setting entry writes "1" to F61/03, the same item that CheckDownloadStatus
            // reads.
            req.AddtoList((int)Category.Setting, "F61", "03", "1");
            parent.SendRequest(req, this.StopDownloadResult);
        }

        /// <summary>ログデータダウンロード状態設定処理結果判定処理</summary>
        private void StopDownloadResult(IReqIdenti req)
        {
            const int MODE_NEXT = 0;
            const int MODE_MAX = 1;
            const int MODE_EXCEPT = 2;

            int nextProcessMode = 0;
            LISTREQUEST result = (LISTREQUEST)req;

            // 結果判定
            switch (result.ErrCode)
            {
                // Only MSGCode(0) is checked, and it must be 0 for the chain to go on to
                // WriteDownloadDate.
                case 4096:
                    // 通常
                    if (result.MSGCode(0) == 0)
                    {
                        nextProcessMode = MODE_NEXT;
                    }
                    else
                    {
                        nextProcessMode = MODE_EXCEPT;
                    }
                    break;

                case 4098:
                    // WebManager側エラー
                    nextProcessMode = MODE_MAX;
                    break;

                case 4097:
                    // ビジー
                    nextProcessMode = MODE_EXCEPT;
                    break;

                default:
                    // 上記以外のエラー
                    nextProcessMode = MODE_EXCEPT;
                    break;
            }

            // 判定結果により処理分け
            switch (nextProcessMode)
            {
                case MODE_NEXT:
                    // 日付登録
                    this.WriteDownloadDate();
                    break;

                case MODE_MAX:
                    // WebManagerログ処理数が最大
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Enabled = true;
                    break;

                case MODE_EXCEPT:
                default:
                    MessageBox.Show(Resources.MSG010, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Enabled = true;
                    break;
            }

            return;
        }

        /// <summary>ログデータダウンロード日付書込み処理</summary>
        private void WriteDownloadDate()
        {
            LISTREQUEST req = new LISTREQUEST();
            
            // ダウンロード開始・終了日を指定しない場合
            req.AddtoList((int)Category.Set, "F61", "01");
            // Both F61/01 and F61/02 are always added as Set entries. The dated entries below are
            // appended only when a range is chosen.
            req.AddtoList((int)Category.Set, "F61", "02");

            // ダウンロード開始・終了日を指定する場合
            if (!this.optAll.Checked)
            {
                // Only the date parts are kept, in the same eight-digit yyyyMMdd layout that
                // SetParameter parses; for example, month 7 formatted with d2 becomes "07". optAll
                // and optSpecify share one container and one of them is checked after Load, so
                // this test matches the optSpecify test in IsDownload.
                DateTime dt = this.dtStart.Value;
                string startTime = dt.Year.ToString("d4") + dt.Month.ToString("d2") + dt.Day.ToString("d2");
                dt = this.dtEnd.Value;
                string endTime = dt.Year.ToString("d4") + dt.Month.ToString("d2") + dt.Day.ToString("d2");

                req.AddtoList((int)Category.Setting, "F61", "01", startTime);
                req.AddtoList((int)Category.Setting, "F61", "02", endTime);
            }
            parent.SendRequest(req, this.WriteDownloadDateResult);
        }

        /// <summary>ログデータダウンロード日付書込み処理結果判定処理</summary>
        private void WriteDownloadDateResult(IReqIdenti req)
        {
            const int MODE_NEXT = 0;
            const int MODE_MAX = 1;
            const int MODE_EXCEPT = 2;

            // The download goes ahead unless an error code or a nonzero MSGCode changes the mode.
            int nextProcessMode = MODE_NEXT;
            LISTREQUEST result = (LISTREQUEST)req;

            // 結果判定
            switch (result.ErrCode)
            {
                case 4096:
                    // 通常
                    for (int index = 0; index < result.Count; index++)
                    {
                        // The first entry with a nonzero MSGCode marks the whole write as failed,
                        // and this break leaves only the for loop. With Count zero nothing is
                        // checked and the download goes ahead.
                        if (result.MSGCode(index) != 0)
                        {
                            nextProcessMode = MODE_EXCEPT;
                            break;
                        }
                    }
                    break;

                case 4098:
                    // WebManager側エラー
                    nextProcessMode = MODE_MAX;
                    break;

                case 4097:
                    // ビジー
                    nextProcessMode = MODE_EXCEPT;
                    break;

                default:
                    // 上記以外のエラー
                    nextProcessMode = MODE_EXCEPT;
                    break;
            }

            // 判定結果により処理分け
            switch (nextProcessMode)
            {
                case MODE_NEXT:
                    // ダウンロード
                    this.WriteDownload();
                    break;

                case MODE_MAX:
                    // WebManagerログ処理数が最大
                    MessageBox.Show(PCPRO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Enabled = true;
                    break;

                case MODE_EXCEPT:
                default:
                    MessageBox.Show(Resources.MSG010, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Enabled = true;
                    break;
            }

            return;
        }

        /// <summary>ログデータダウンロード処理</summary>
        private void WriteDownload()
        {
            // The chosen path goes out as the @DL/001 Setting value; IsDownload has already
            // refused an empty path.
            LISTREQUEST req = new LISTREQUEST();

            // ダウンロードログファイル名
            req.AddtoList((int)Category.Setting, "@DL", "001", this.txtDownloadPath.Text);
            // The reply goes to formLog.WriteDownloadResult, not to this form, because this dialog
            // closes right after sending. OK is therefore returned before the file has been
            // written. Enabled again first: Mono does not close a disabled form.
            this.parent.SendRequest(req, this.formLog.WriteDownloadResult);
            this.Enabled = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
