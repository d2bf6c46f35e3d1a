namespace RENVINIX.Application
{
    partial class WebManagerPlugin
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebManagerPlugin));
            this.SuspendLayout();
            // 
            // WebManagerPlugin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.KeyPreview = true;
            this.Name = "WebManagerPlugin";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WebManagerPlugin_FormClosed);
            this.Load += new System.EventHandler(this.WebManager_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WebManagerPlugin_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
