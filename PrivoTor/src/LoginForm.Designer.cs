namespace PrivoTor
{
    partial class LoginForm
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
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.TextBox();
            this.labelPassWord = new System.Windows.Forms.Label();
            this.textPassWord = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonBind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(26, 40);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "账号";
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(70, 38);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(242, 21);
            this.textUserName.TabIndex = 0;
            // 
            // labelPassWord
            // 
            this.labelPassWord.AutoSize = true;
            this.labelPassWord.Location = new System.Drawing.Point(26, 100);
            this.labelPassWord.Name = "labelPassWord";
            this.labelPassWord.Text = "密码";
            // 
            // textPassWord
            // 
            this.textPassWord.Location = new System.Drawing.Point(70, 98);
            this.textPassWord.Name = "textPassWord";
            this.textPassWord.PasswordChar = '*';
            this.textPassWord.Size = new System.Drawing.Size(242, 21);
            this.textPassWord.TabIndex = 1;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(143, 155);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(80, 25);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "立即登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonBind
            // 
            this.buttonBind.Location = new System.Drawing.Point(143, 155);
            this.buttonBind.Name = "buttonBind";
            this.buttonBind.Size = new System.Drawing.Size(80, 25);
            this.buttonBind.TabIndex = 3;
            this.buttonBind.Text = "绑定电脑";
            this.buttonBind.Visible = false;
            this.buttonBind.Click += new System.EventHandler(this.buttonBind_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonLogin;
            this.ClientSize = new System.Drawing.Size(351, 218);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelPassWord);
            this.Controls.Add(this.textPassWord);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.buttonBind);
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "远航商城登录器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textUserName;
        private System.Windows.Forms.Label labelPassWord;
        private System.Windows.Forms.TextBox textPassWord;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Button buttonBind;
    }
}
