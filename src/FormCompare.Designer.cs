namespace RENVINIX.Application
{
    partial class FormCompare
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCompare));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmbSelectData = new System.Windows.Forms.ComboBox();
            this.chkEditService = new System.Windows.Forms.CheckBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblDifference = new System.Windows.Forms.Label();
            this.lblSettingItem = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRead = new PCPRO.Common.Controls.ButtonEx();
            this.btnApply = new PCPRO.Common.Controls.ButtonEx();
            this.dgvCompare = new PCPRO.Controls.DataGridView.DataGridViewEx();
            this.ColChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStationText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServiceText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStationCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colServiceCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompare)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // cmbSelectData
            // 
            this.cmbSelectData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectData.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSelectData, "cmbSelectData");
            this.cmbSelectData.Name = "cmbSelectData";
            // 
            // chkEditService
            // 
            resources.ApplyResources(this.chkEditService, "chkEditService");
            this.chkEditService.Name = "chkEditService";
            this.chkEditService.UseVisualStyleBackColor = true;
            this.chkEditService.CheckedChanged += new System.EventHandler(this.chkEditService_CheckedChanged);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblDifference
            // 
            resources.ApplyResources(this.lblDifference, "lblDifference");
            this.lblDifference.Name = "lblDifference";
            // 
            // lblSettingItem
            // 
            resources.ApplyResources(this.lblSettingItem, "lblSettingItem");
            this.lblSettingItem.Name = "lblSettingItem";
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btn_Click);
            // 
            // dgvCompare
            // 
            this.dgvCompare.AllowUserToAddRows = false;
            this.dgvCompare.AllowUserToDeleteRows = false;
            this.dgvCompare.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCompare, "dgvCompare");
            this.dgvCompare.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompare.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColChange,
            this.colUserID,
            this.colStationText,
            this.colServiceText,
            this.colStationCombo,
            this.colServiceCombo});
            this.dgvCompare.DispFillInMode = true;
            this.dgvCompare.Name = "dgvCompare";
            this.dgvCompare.RowHeadersVisible = false;
            this.dgvCompare.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCompare.RowTemplate.Height = 21;
            this.dgvCompare.StandardKey = true;
            // 
            // ColChange
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColChange.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.ColChange, "ColChange");
            this.ColChange.Name = "ColChange";
            this.ColChange.ReadOnly = true;
            // 
            // colUserID
            // 
            resources.ApplyResources(this.colUserID, "colUserID");
            this.colUserID.Name = "colUserID";
            this.colUserID.ReadOnly = true;
            // 
            // colStationText
            // 
            resources.ApplyResources(this.colStationText, "colStationText");
            this.colStationText.MaxInputLength = 16;
            this.colStationText.Name = "colStationText";
            // 
            // colServiceText
            // 
            resources.ApplyResources(this.colServiceText, "colServiceText");
            this.colServiceText.MaxInputLength = 16;
            this.colServiceText.Name = "colServiceText";
            this.colServiceText.ReadOnly = true;
            this.colServiceText.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colStationCombo
            // 
            this.colStationCombo.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.colStationCombo, "colStationCombo");
            this.colStationCombo.Name = "colStationCombo";
            this.colStationCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colServiceCombo
            // 
            this.colServiceCombo.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.colServiceCombo, "colServiceCombo");
            this.colServiceCombo.Name = "colServiceCombo";
            this.colServiceCombo.ReadOnly = true;
            this.colServiceCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FormCompare
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblSettingItem);
            this.Controls.Add(this.lblDifference);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dgvCompare);
            this.Controls.Add(this.chkEditService);
            this.Controls.Add(this.cmbSelectData);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormCompare";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompare)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private PCPRO.Controls.DataGridView.DataGridViewEx dgvCompare;
        private System.Windows.Forms.ComboBox cmbSelectData;
        private System.Windows.Forms.CheckBox chkEditService;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblDifference;
        private System.Windows.Forms.Label lblSettingItem;
        private PCPRO.Common.Controls.ButtonEx btnApply;
        private PCPRO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStationText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colServiceText;
        private System.Windows.Forms.DataGridViewComboBoxColumn colStationCombo;
        private System.Windows.Forms.DataGridViewComboBoxColumn colServiceCombo;
    }
}
