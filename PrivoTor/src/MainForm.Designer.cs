namespace PrivoTor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelNikeName = new System.Windows.Forms.Label();
            this.labelMobile = new System.Windows.Forms.Label();
            this.buttonShop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelNikeName
            // 
            this.labelNikeName.AutoSize = true;
            this.labelNikeName.Location = new System.Drawing.Point(40, 75);
            this.labelNikeName.Name = "labelNikeName";
            // 
            // labelMobile
            // 
            this.labelMobile.AutoSize = true;
            this.labelMobile.Location = new System.Drawing.Point(184, 75);
            this.labelMobile.Name = "labelMobile";
            // 
            // buttonShop
            // 
            this.buttonShop.Location = new System.Drawing.Point(143, 155);
            this.buttonShop.Name = "buttonShop";
            this.buttonShop.Size = new System.Drawing.Size(80, 25);
            this.buttonShop.TabIndex = 0;
            this.buttonShop.Text = "登录商城";
            this.buttonShop.Click += new System.EventHandler(this.buttonShop_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(351, 218);
            this.Controls.Add(this.labelNikeName);
            this.Controls.Add(this.labelMobile);
            this.Controls.Add(this.buttonShop);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "远航商城登录器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelNikeName;
        private System.Windows.Forms.Label labelMobile;
        private System.Windows.Forms.Button buttonShop;
    }
}
