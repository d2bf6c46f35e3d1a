namespace RENVINIX.Application
{
    partial class FormServer
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// フォームの初期化
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServer));
			this.btnGetLog = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblWebStatus = new System.Windows.Forms.Label();
			this.lblStartStop = new System.Windows.Forms.Label();
			this.btnWebServerStart = new System.Windows.Forms.Button();
			this.btnWebServerStop = new System.Windows.Forms.Button();
			this.btnWebServerRestart = new System.Windows.Forms.Button();
			this.lblMaintenancePort = new System.Windows.Forms.Label();
			this.txtMaintenancePort = new System.Windows.Forms.TextBox();
			this.lblVoIPPort = new System.Windows.Forms.Label();
			this.txtVoIPPort = new System.Windows.Forms.TextBox();
			this.lblPortNo = new System.Windows.Forms.Label();
			this.txtPortNo = new System.Windows.Forms.TextBox();
			this.btnAccountsetting = new System.Windows.Forms.Button();
			this.btnRead = new PCPRO.Common.Controls.ButtonEx();
			this.lblPortsetting = new System.Windows.Forms.Label();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnCompare = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnGetLog
			// 
			resources.ApplyResources(this.btnGetLog, "btnGetLog");
			this.btnGetLog.Name = "btnGetLog";
			this.btnGetLog.UseVisualStyleBackColor = true;
			this.btnGetLog.Click += new System.EventHandler(this.btnGetLog_Click);
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblWebStatus
			// 
			resources.ApplyResources(this.lblWebStatus, "lblWebStatus");
			this.lblWebStatus.Name = "lblWebStatus";
			// 
			// lblStartStop
			// 
			resources.ApplyResources(this.lblStartStop, "lblStartStop");
			this.lblStartStop.Name = "lblStartStop";
			// 
			// btnWebServerStart
			// 
			resources.ApplyResources(this.btnWebServerStart, "btnWebServerStart");
			this.btnWebServerStart.Name = "btnWebServerStart";
			this.btnWebServerStart.UseVisualStyleBackColor = true;
			this.btnWebServerStart.Click += new System.EventHandler(this.btnWebServerStart_Click);
			// 
			// btnWebServerStop
			// 
			resources.ApplyResources(this.btnWebServerStop, "btnWebServerStop");
			this.btnWebServerStop.Name = "btnWebServerStop";
			this.btnWebServerStop.UseVisualStyleBackColor = true;
			this.btnWebServerStop.Click += new System.EventHandler(this.btnWebServerStop_Click);
			// 
			// btnWebServerRestart
			// 
			resources.ApplyResources(this.btnWebServerRestart, "btnWebServerRestart");
			this.btnWebServerRestart.Name = "btnWebServerRestart";
			this.btnWebServerRestart.UseVisualStyleBackColor = true;
			this.btnWebServerRestart.Click += new System.EventHandler(this.btnWebServerRestart_Click);
			// 
			// lblMaintenancePort
			// 
			resources.ApplyResources(this.lblMaintenancePort, "lblMaintenancePort");
			this.lblMaintenancePort.Name = "lblMaintenancePort";
			// 
			// txtMaintenancePort
			// 
			this.txtMaintenancePort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtMaintenancePort, "txtMaintenancePort");
			this.txtMaintenancePort.Name = "txtMaintenancePort";
			this.txtMaintenancePort.ReadOnly = true;
			this.txtMaintenancePort.ShortcutsEnabled = false;
			// 
			// lblVoIPPort
			// 
			resources.ApplyResources(this.lblVoIPPort, "lblVoIPPort");
			this.lblVoIPPort.Name = "lblVoIPPort";
			// 
			// txtVoIPPort
			// 
			this.txtVoIPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtVoIPPort, "txtVoIPPort");
			this.txtVoIPPort.Name = "txtVoIPPort";
			this.txtVoIPPort.ReadOnly = true;
			this.txtVoIPPort.ShortcutsEnabled = false;
			// 
			// lblPortNo
			// 
			resources.ApplyResources(this.lblPortNo, "lblPortNo");
			this.lblPortNo.Name = "lblPortNo";
			// 
			// txtPortNo
			// 
			this.txtPortNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtPortNo, "txtPortNo");
			this.txtPortNo.Name = "txtPortNo";
			this.txtPortNo.ReadOnly = true;
			this.txtPortNo.ShortcutsEnabled = false;
			// 
			// btnAccountsetting
			// 
			resources.ApplyResources(this.btnAccountsetting, "btnAccountsetting");
			this.btnAccountsetting.Name = "btnAccountsetting";
			this.btnAccountsetting.UseVisualStyleBackColor = true;
			this.btnAccountsetting.Click += new System.EventHandler(this.btnAccountsetting_Click);
			// 
			// btnRead
			// 
			resources.ApplyResources(this.btnRead, "btnRead");
			this.btnRead.FlatAppearance.BorderSize = 0;
			this.btnRead.Name = "btnRead";
			this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// lblPortsetting
			// 
			resources.ApplyResources(this.lblPortsetting, "lblPortsetting");
			this.lblPortsetting.Name = "lblPortsetting";
			// 
			// txtStatus
			// 
			this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStatus, "txtStatus");
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.ShortcutsEnabled = false;
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			// 
			// btnCompare
			// 
			resources.ApplyResources(this.btnCompare, "btnCompare");
			this.btnCompare.Name = "btnCompare";
			this.btnCompare.UseVisualStyleBackColor = true;
			this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
			// 
			// FormServer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCompare);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.lblPortsetting);
			this.Controls.Add(this.btnAccountsetting);
			this.Controls.Add(this.txtPortNo);
			this.Controls.Add(this.lblPortNo);
			this.Controls.Add(this.txtVoIPPort);
			this.Controls.Add(this.lblVoIPPort);
			this.Controls.Add(this.txtMaintenancePort);
			this.Controls.Add(this.lblMaintenancePort);
			this.Controls.Add(this.btnWebServerRestart);
			this.Controls.Add(this.btnWebServerStop);
			this.Controls.Add(this.btnWebServerStart);
			this.Controls.Add(this.lblStartStop);
			this.Controls.Add(this.lblWebStatus);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnGetLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormServer";
			this.Load += new System.EventHandler(this.FormServer_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
        private System.Windows.Forms.Button btnGetLog;
        private System.Windows.Forms.Label lblTitle;
        private PCPRO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.Label lblWebStatus;
        private System.Windows.Forms.Label lblStartStop;
        private System.Windows.Forms.Button btnWebServerStart;
        private System.Windows.Forms.Button btnWebServerStop;
        private System.Windows.Forms.Button btnWebServerRestart;
        private System.Windows.Forms.Label lblMaintenancePort;
        private System.Windows.Forms.TextBox txtMaintenancePort;
        private System.Windows.Forms.Label lblVoIPPort;
        private System.Windows.Forms.TextBox txtVoIPPort;
        private System.Windows.Forms.Label lblPortNo;
        private System.Windows.Forms.TextBox txtPortNo;
        private System.Windows.Forms.Button btnAccountsetting;
        private System.Windows.Forms.Label lblPortsetting;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnCompare;
    }
}
