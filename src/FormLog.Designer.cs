using PCPRO.Common.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENVINIX.Application
{
	public partial class FormLog : Form, IFormDisplay
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		IContainer components;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLog));
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblWebLog = new System.Windows.Forms.Label();
			this.optNotStore = new System.Windows.Forms.RadioButton();
			this.pnlWebLog = new System.Windows.Forms.Panel();
			this.optStore = new System.Windows.Forms.RadioButton();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.lblLatestTime = new System.Windows.Forms.Label();
			this.txtLatestTime = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnApply = new PCPRO.Common.Controls.ButtonEx();
			this.btnRead = new PCPRO.Common.Controls.ButtonEx();
			this.lnkDownloadPath = new System.Windows.Forms.LinkLabel();
			this.lblDownloadPathTitle = new System.Windows.Forms.Label();
			this.pnlWebLog.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblWebLog
			// 
			resources.ApplyResources(this.lblWebLog, "lblWebLog");
			this.lblWebLog.Name = "lblWebLog";
			// 
			// optNotStore
			// 
			resources.ApplyResources(this.optNotStore, "optNotStore");
			this.optNotStore.Name = "optNotStore";
			this.optNotStore.TabStop = true;
			this.optNotStore.UseVisualStyleBackColor = true;
			// 
			// pnlWebLog
			// 
			this.pnlWebLog.Controls.Add(this.optNotStore);
			this.pnlWebLog.Controls.Add(this.optStore);
			resources.ApplyResources(this.pnlWebLog, "pnlWebLog");
			this.pnlWebLog.Name = "pnlWebLog";
			// 
			// optStore
			// 
			resources.ApplyResources(this.optStore, "optStore");
			this.optStore.Name = "optStore";
			this.optStore.TabStop = true;
			this.optStore.UseVisualStyleBackColor = true;
			// 
			// btnDownload
			// 
			resources.ApplyResources(this.btnDownload, "btnDownload");
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.Name = "btnBack";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// lblLatestTime
			// 
			resources.ApplyResources(this.lblLatestTime, "lblLatestTime");
			this.lblLatestTime.Name = "lblLatestTime";
			// 
			// txtLatestTime
			// 
			this.txtLatestTime.BackColor = System.Drawing.SystemColors.Control;
			this.txtLatestTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtLatestTime, "txtLatestTime");
			this.txtLatestTime.Name = "txtLatestTime";
			this.txtLatestTime.ReadOnly = true;
			this.txtLatestTime.ShortcutsEnabled = false;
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
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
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
			// lnkDownloadPath
			// 
			resources.ApplyResources(this.lnkDownloadPath, "lnkDownloadPath");
			this.lnkDownloadPath.Name = "lnkDownloadPath";
			this.lnkDownloadPath.TabStop = true;
			this.lnkDownloadPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownloadPath_LinkClicked);
			// 
			// lblDownloadPathTitle
			// 
			resources.ApplyResources(this.lblDownloadPathTitle, "lblDownloadPathTitle");
			this.lblDownloadPathTitle.Name = "lblDownloadPathTitle";
			// 
			// FormLog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblDownloadPathTitle);
			this.Controls.Add(this.lnkDownloadPath);
			this.Controls.Add(this.txtLatestTime);
			this.Controls.Add(this.lblLatestTime);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.btnDownload);
			this.Controls.Add(this.pnlWebLog);
			this.Controls.Add(this.lblWebLog);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormLog";
			this.pnlWebLog.ResumeLayout(false);
			this.pnlWebLog.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblWebLog;
		private System.Windows.Forms.Panel pnlWebLog;
		private System.Windows.Forms.RadioButton optNotStore;
		private System.Windows.Forms.RadioButton optStore;
		private System.Windows.Forms.Button btnDownload;
		private PCPRO.Common.Controls.ButtonEx btnRead;
		private PCPRO.Common.Controls.ButtonEx btnApply;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Label lblLatestTime;
		private System.Windows.Forms.TextBox txtLatestTime;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.LinkLabel lnkDownloadPath;
		private System.Windows.Forms.Label lblDownloadPathTitle;
	}
}
