using PCPRO.Controls;

namespace RENVINIX.Application
{
    partial class SubFormWebSettingTool
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormWebSettingTool));
            this.lbltext = new System.Windows.Forms.Label();
            this.lblPortSetting = new System.Windows.Forms.Label();
            this.lblMaintenance = new System.Windows.Forms.Label();
            this.lblVoIP = new System.Windows.Forms.Label();
            this.lblWebPortNo = new System.Windows.Forms.Label();
            this.lblPortNoText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMaintenance = new System.Windows.Forms.Panel();
            this.optMaintenanceNot = new System.Windows.Forms.RadioButton();
            this.optMaintenanceAvailable = new System.Windows.Forms.RadioButton();
            this.pnlVoIP = new System.Windows.Forms.Panel();
            this.optVoIPNot = new System.Windows.Forms.RadioButton();
            this.optVoIPAvailable = new System.Windows.Forms.RadioButton();
            this.btnApply = new PCPRO.Common.Controls.ButtonEx();
            this.txtWebPortNo = new PCPRO.Controls.TextBoxEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMaintenance.SuspendLayout();
            this.pnlVoIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbltext
            // 
            resources.ApplyResources(this.lbltext, "lbltext");
            this.lbltext.Name = "lbltext";
            // 
            // lblPortSetting
            // 
            resources.ApplyResources(this.lblPortSetting, "lblPortSetting");
            this.lblPortSetting.Name = "lblPortSetting";
            // 
            // lblMaintenance
            // 
            resources.ApplyResources(this.lblMaintenance, "lblMaintenance");
            this.lblMaintenance.Name = "lblMaintenance";
            // 
            // lblVoIP
            // 
            resources.ApplyResources(this.lblVoIP, "lblVoIP");
            this.lblVoIP.Name = "lblVoIP";
            // 
            // lblWebPortNo
            // 
            resources.ApplyResources(this.lblWebPortNo, "lblWebPortNo");
            this.lblWebPortNo.Name = "lblWebPortNo";
            // 
            // lblPortNoText
            // 
            resources.ApplyResources(this.lblPortNoText, "lblPortNoText");
            this.lblPortNoText.Name = "lblPortNoText";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlMaintenance
            // 
            this.pnlMaintenance.Controls.Add(this.optMaintenanceNot);
            this.pnlMaintenance.Controls.Add(this.optMaintenanceAvailable);
            resources.ApplyResources(this.pnlMaintenance, "pnlMaintenance");
            this.pnlMaintenance.Name = "pnlMaintenance";
            // 
            // optMaintenanceNot
            // 
            resources.ApplyResources(this.optMaintenanceNot, "optMaintenanceNot");
            this.optMaintenanceNot.Name = "optMaintenanceNot";
            this.optMaintenanceNot.TabStop = true;
            this.optMaintenanceNot.UseVisualStyleBackColor = true;
            // 
            // optMaintenanceAvailable
            // 
            resources.ApplyResources(this.optMaintenanceAvailable, "optMaintenanceAvailable");
            this.optMaintenanceAvailable.Name = "optMaintenanceAvailable";
            this.optMaintenanceAvailable.TabStop = true;
            this.optMaintenanceAvailable.UseVisualStyleBackColor = true;
            // 
            // pnlVoIP
            // 
            this.pnlVoIP.Controls.Add(this.optVoIPNot);
            this.pnlVoIP.Controls.Add(this.optVoIPAvailable);
            resources.ApplyResources(this.pnlVoIP, "pnlVoIP");
            this.pnlVoIP.Name = "pnlVoIP";
            // 
            // optVoIPNot
            // 
            resources.ApplyResources(this.optVoIPNot, "optVoIPNot");
            this.optVoIPNot.Name = "optVoIPNot";
            this.optVoIPNot.TabStop = true;
            this.optVoIPNot.UseVisualStyleBackColor = true;
            // 
            // optVoIPAvailable
            // 
            resources.ApplyResources(this.optVoIPAvailable, "optVoIPAvailable");
            this.optVoIPAvailable.Name = "optVoIPAvailable";
            this.optVoIPAvailable.TabStop = true;
            this.optVoIPAvailable.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // txtWebPortNo
            // 
            this.txtWebPortNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtWebPortNo, "txtWebPortNo");
            this.txtWebPortNo.Name = "txtWebPortNo";
            this.txtWebPortNo.RestrictionPattern = PCPRO.Controls.InputRestrictionPattern.Int;
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // SubFormWebSettingTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtWebPortNo);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pnlVoIP);
            this.Controls.Add(this.pnlMaintenance);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPortNoText);
            this.Controls.Add(this.lblWebPortNo);
            this.Controls.Add(this.lblVoIP);
            this.Controls.Add(this.lblMaintenance);
            this.Controls.Add(this.lblPortSetting);
            this.Controls.Add(this.lbltext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubFormWebSettingTool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SubFormWebSettingTool_FormClosed);
            this.Load += new System.EventHandler(this.SubFormWebSettingTool_Load);
            this.pnlMaintenance.ResumeLayout(false);
            this.pnlMaintenance.PerformLayout();
            this.pnlVoIP.ResumeLayout(false);
            this.pnlVoIP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbltext;
        private System.Windows.Forms.Label lblPortSetting;
        private System.Windows.Forms.Label lblMaintenance;
        private System.Windows.Forms.Label lblVoIP;
        private System.Windows.Forms.Label lblWebPortNo;
        private System.Windows.Forms.Label lblPortNoText;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlMaintenance;
        private System.Windows.Forms.RadioButton optMaintenanceNot;
        private System.Windows.Forms.RadioButton optMaintenanceAvailable;
        private System.Windows.Forms.Panel pnlVoIP;
        private System.Windows.Forms.RadioButton optVoIPNot;
        private System.Windows.Forms.RadioButton optVoIPAvailable;
        private PCPRO.Common.Controls.ButtonEx btnApply;
        private TextBoxEx txtWebPortNo;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
