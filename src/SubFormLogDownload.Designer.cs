namespace RENVINIX.Application
{
    partial class SubFormLogDownload
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormLogDownload));
            this.lblDownloadPath = new System.Windows.Forms.Label();
            this.txtDownloadPath = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.lblDownloadRange = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.optAll = new System.Windows.Forms.RadioButton();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.optSpecify = new System.Windows.Forms.RadioButton();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblHyphen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDownloadPath
            // 
            resources.ApplyResources(this.lblDownloadPath, "lblDownloadPath");
            this.lblDownloadPath.Name = "lblDownloadPath";
            // 
            // txtDownloadPath
            // 
            this.txtDownloadPath.BackColor = System.Drawing.SystemColors.Control;
            this.txtDownloadPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDownloadPath, "txtDownloadPath");
            this.txtDownloadPath.Name = "txtDownloadPath";
            this.txtDownloadPath.ReadOnly = true;
            this.txtDownloadPath.ShortcutsEnabled = false;
            // 
            // btnSelectFolder
            // 
            resources.ApplyResources(this.btnSelectFolder, "btnSelectFolder");
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblDownloadRange
            // 
            resources.ApplyResources(this.lblDownloadRange, "lblDownloadRange");
            this.lblDownloadRange.Name = "lblDownloadRange";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // dtStart
            // 
            resources.ApplyResources(this.dtStart, "dtStart");
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart.Name = "dtStart";
            this.dtStart.ShowUpDown = true;
            // 
            // optAll
            // 
            resources.ApplyResources(this.optAll, "optAll");
            this.optAll.Name = "optAll";
            this.optAll.TabStop = true;
            this.optAll.UseVisualStyleBackColor = true;
            this.optAll.CheckedChanged += new System.EventHandler(this.optAll_CheckedChanged);
            // 
            // dtEnd
            // 
            resources.ApplyResources(this.dtEnd, "dtEnd");
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.ShowUpDown = true;
            // 
            // optSpecify
            // 
            resources.ApplyResources(this.optSpecify, "optSpecify");
            this.optSpecify.Name = "optSpecify";
            this.optSpecify.TabStop = true;
            this.optSpecify.UseVisualStyleBackColor = true;
            this.optSpecify.CheckedChanged += new System.EventHandler(this.optSpecify_CheckedChanged);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblHyphen
            // 
            resources.ApplyResources(this.lblHyphen, "lblHyphen");
            this.lblHyphen.Name = "lblHyphen";
            // 
            // SubFormLogDownload
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHyphen);
            this.Controls.Add(this.optSpecify);
            this.Controls.Add(this.dtEnd);
            this.Controls.Add(this.dtStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.optAll);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.lblDownloadRange);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.txtDownloadPath);
            this.Controls.Add(this.lblDownloadPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubFormLogDownload";
            this.Load += new System.EventHandler(this.SubFormLogDownload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>ダウンロードパス表示ラベル</summary>
        private System.Windows.Forms.Label lblDownloadPath;

        /// <summary>ダウンロードパス表示テキスト</summary>
        private System.Windows.Forms.TextBox txtDownloadPath;
        
        /// <summary>ダウンロード先参照ボタン</summary>
        private System.Windows.Forms.Button btnSelectFolder;

        /// <summary>ダウンロード期間表示ラベル</summary>
        private System.Windows.Forms.Label lblDownloadRange;

        /// <summary>期間表示ラベル</summary>
        private System.Windows.Forms.Label lblStartTime;

        /// <summary>終了時間表示ラベル</summary>
        private System.Windows.Forms.Label lblEndTime;

        /// <summary>開始日入力</summary>
        private System.Windows.Forms.DateTimePicker dtStart;

        /// <summary>指定しないラジオボタン</summary>
        private System.Windows.Forms.RadioButton optAll;

        /// <summary>終了日入力</summary>
        private System.Windows.Forms.DateTimePicker dtEnd;

        /// <summary>指定するラジオボタン</summary>
        private System.Windows.Forms.RadioButton optSpecify;
        
        /// <summary>Download入力ボタン</summary>
        private System.Windows.Forms.Button btnDownload;

        /// <summary>キャンセル入力ボタン</summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>ハイフン表示ラベル</summary>
        private System.Windows.Forms.Label lblHyphen;
    }
}
