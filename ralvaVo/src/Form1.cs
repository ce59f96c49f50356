/*
 * A Windows Forms login client that takes an account and password, posts them to a fixed server,
 * and then opens the shop address the server returns. The user moves through three stages that
 * share one button position: log in, bind this computer if the account is not bound, then open the
 * shop. The hidden labels labelUserSecret and labelSessionKey carry the login reply into
 * Verification, HandleBind and AuthorizeLogin. labelbind holds "1" once a bind succeeds. Every
 * server call goes through Post as a form-encoded POST, and the JSON reply is read into Result or
 * LoginResult. The account and a DPAPI-protected password are kept in an INI-format file beside
 * the executable, and at startup a background task tidies the desktop shortcuts.
 */
using IWshRuntimeLibrary;
using PrivoTor.Commons;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ralvaVo
{
    public class Form1 : Form
    {
        /// <summary>
        /// Base address for every endpoint; each request appends an /Authorize/... path to it.
        /// </summary>
        private const string url = "http://www.shop-login.example";//线上
        /// <summary>
        /// The Win32 call creates the file and section if they are missing and returns nonzero on
        /// success.
        /// </summary>
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        /// <summary>
        /// The Win32 call copies the stored value, or Def when the key or file is missing, into
        /// RetVal and truncates it to Size minus one characters.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string Section, string key, string Def, StringBuilder RetVal, int Size, string FilePath);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.username = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonBind = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.phone = new System.Windows.Forms.Label();
            this.labelbind = new System.Windows.Forms.Label();
            this.labelUserSecret = new System.Windows.Forms.Label();
            this.labelSessionKey = new System.Windows.Forms.Label();
            this.buttonLoginFinal = new System.Windows.Forms.Button();
            this.labelZH = new System.Windows.Forms.Label();
            this.labelMM = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(70, 38);
            this.username.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(242, 21);
            this.username.TabIndex = 0;
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(70, 98);
            this.password.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(242, 21);
            this.password.TabIndex = 1;


            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(143, 155);
            this.buttonLogin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(80, 25);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "立即登录";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);

            // 
            // buttonBind
            // 
            this.buttonBind.Location = new System.Drawing.Point(143, 155);
            this.buttonBind.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonBind.Name = "buttonBind";
            this.buttonBind.Size = new System.Drawing.Size(80, 25);
            this.buttonBind.TabIndex = 3;
            this.buttonBind.Text = "绑定电脑";
            this.buttonBind.UseVisualStyleBackColor = true;
            this.buttonBind.Click += new System.EventHandler(this.buttonBind_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 75);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "用户名：";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 75);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "手机号：";
            this.label2.Visible = false;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(96, 74);
            this.labelUserName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(0, 12);
            this.labelUserName.TabIndex = 6;
            // 
            // phone
            // 
            this.phone.AutoSize = true;
            this.phone.Location = new System.Drawing.Point(239, 75);
            this.phone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.phone.Name = "phone";
            this.phone.Size = new System.Drawing.Size(0, 12);
            this.phone.TabIndex = 7;
            // 
            // labelbind
            // 
            this.labelbind.AutoSize = true;
            this.labelbind.Location = new System.Drawing.Point(10, 177);
            this.labelbind.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelbind.Name = "labelbind";
            this.labelbind.Size = new System.Drawing.Size(0, 12);
            this.labelbind.TabIndex = 8;
            this.labelbind.Visible = false;
            // 
            // labelUserSecret
            // 
            this.labelUserSecret.AutoSize = true;
            this.labelUserSecret.Location = new System.Drawing.Point(26, 186);
            this.labelUserSecret.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelUserSecret.Name = "labelUserSecret";
            this.labelUserSecret.Size = new System.Drawing.Size(0, 12);
            this.labelUserSecret.TabIndex = 9;
            this.labelUserSecret.Visible = false;
            // 
            // labelSessionKey
            // 
            this.labelSessionKey.AutoSize = true;
            this.labelSessionKey.Location = new System.Drawing.Point(57, 186);
            this.labelSessionKey.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSessionKey.Name = "labelSessionKey";
            this.labelSessionKey.Size = new System.Drawing.Size(0, 12);
            this.labelSessionKey.TabIndex = 10;
            this.labelSessionKey.Visible = false;
            // 
            // buttonLoginFinal
            // 
            this.buttonLoginFinal.Location = new System.Drawing.Point(143, 155);
            this.buttonLoginFinal.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonLoginFinal.Name = "buttonLoginFinal";
            this.buttonLoginFinal.Size = new System.Drawing.Size(75, 25);
            this.buttonLoginFinal.TabIndex = 11;
            this.buttonLoginFinal.Text = "登录商城";
            this.buttonLoginFinal.UseVisualStyleBackColor = true;
            this.buttonLoginFinal.Click += new System.EventHandler(this.buttonLoginFinal_Click);
            // 
            // labelZH
            // 
            this.labelZH.AutoSize = true;
            this.labelZH.Location = new System.Drawing.Point(26, 40);
            this.labelZH.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelZH.Name = "labelZH";
            this.labelZH.Size = new System.Drawing.Size(29, 12);
            this.labelZH.TabIndex = 12;
            this.labelZH.Text = "账号";
            // 
            // labelMM
            // 
            this.labelMM.AutoSize = true;
            this.labelMM.Location = new System.Drawing.Point(26, 100);
            this.labelMM.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMM.Name = "labelMM";
            this.labelMM.Size = new System.Drawing.Size(29, 12);
            this.labelMM.TabIndex = 13;
            this.labelMM.Text = "密码";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 218);
            this.Controls.Add(this.labelMM);
            this.Controls.Add(this.labelZH);
            this.Controls.Add(this.buttonLoginFinal);
            this.Controls.Add(this.labelSessionKey);
            this.Controls.Add(this.labelUserSecret);
            this.Controls.Add(this.labelbind);
            this.Controls.Add(this.phone);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonBind);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.password);
            this.Controls.Add(this.username);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星辰商城登陆器(xp版)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The designer code never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox username;
        private TextBox password;
        private Button buttonLogin;
        private Button buttonBind;
        private Label label1;
        private Label label2;
        private Label labelUserName;
        private Label phone;
        private Label labelbind;
        private Label labelUserSecret;
        private Label labelSessionKey;
        private Button buttonLoginFinal;
        private Label labelZH;
        private Label labelMM;
        public Form1()
        {
            // buttonLogin, buttonBind and buttonLoginFinal all sit at the same spot, so hiding the
            // later two leaves only the login button showing at startup.
            this.InitializeComponent();
            label1.Visible = false;
            label2.Visible = false;
            buttonBind.Visible = false;
            buttonLoginFinal.Visible = false;
            // When ReadIni returns null because nothing is recorded, assigning null leaves the
            // text box empty.
            username.Text = ReadIni("user", "username", System.Windows.Forms.Application.StartupPath + "\\Record.dll");

            //密码由 WriteIni 加密记录；无记录或旧版明文记录时留空
            try
            {
                password.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(ReadIni("user", "password", System.Windows.Forms.Application.StartupPath + "\\Record.dll")), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
            }

            // The shortcut work runs off the UI thread, so desktop file access does not delay the
            // window appearing.
            TaskCommon.CreateAsynTask(() =>
            {
                DeleteOldCreateNewShortcutAndStartup();
            });


        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLogin_Click(object sender, EventArgs e)
        {

            try
            {
                buttonLogin.Text = "登录中...";
                // The button is disabled while the request runs, so repeated clicks cannot send
                // parallel logins; every failure branch below re-enables it.
                buttonLogin.Enabled = false;
                string strURL = url + "/Authorize/Login";
                //登录传参
                string userName = username.Text;
                string passWord = password.Text;
                // Escaping keeps an & or = in the input from splitting fields; for example, a
                // password of a&b is sent as a%26b.
                string paraUrlCoded = "userName=" + Uri.EscapeDataString(userName) + "&passWord=" + Uri.EscapeDataString(passWord);

                // The request and JSON parsing run in the background, and every control update
                // goes back through Invoke, because controls must be touched on the thread that
                // created them.
                TaskCommon.CreateAsynTask(() =>
                {
                    //登录请求
                    string result = Post(strURL, paraUrlCoded);

                    Result loginResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Result>(result);

                    Invoke(new Action(() =>
                    {
                        // Only Status 1 counts as success; any other value shows the server
                        // message and restores the button.
                        if (loginResult.Status == 1)

                        {
                            string userSecret = loginResult.Data.UserSecret;

                            // These hidden labels are the only store of the secret and session key
                            // that the bind and shop-login handlers read later.
                            labelUserSecret.Text = userSecret;

                            string sessionKey = loginResult.Data.SessionKey;

                            labelSessionKey.Text = sessionKey;


                            // A bound account must also pass the machine check. Verification runs
                            // inside this Invoke callback, so its request completes on the UI
                            // thread before the screen changes.
                            if (loginResult.Data.IsBind == true)
                            {
                                Result verifyResult = Verification(userSecret, sessionKey);
                                if (verifyResult.Status == 1)
                                {

                                    //显示
                                    this.username.Visible = false;
                                    this.password.Visible = false;
                                    this.labelZH.Visible = false;
                                    this.labelMM.Visible = false;
                                    this.label1.Visible = true;
                                    this.label2.Visible = true;
                                    labelUserName.Text = loginResult.Data.NikeName;
                                    phone.Text = loginResult.Data.Mobile;
                                    this.buttonLogin.Visible = false;
                                    buttonBind.Visible = false;
                                    buttonLoginFinal.Visible = true;
                                    //记录账号和密码
                                    WriteIni("user", username.Text, password.Text, System.Windows.Forms.Application.StartupPath + "\\Record.dll");
                                }
                                else
                                {
                                    MessageBox.Show(verifyResult.Msg);
                                    buttonLogin.Text = "立即登录";
                                    buttonLogin.Enabled = true;
                                }
                            }
                            else
                            {
                                //显示
                                this.username.Visible = false;
                                this.password.Visible = false;
                                this.labelZH.Visible = false;
                                this.labelMM.Visible = false;
                                labelUserName.Text = loginResult.Data.NikeName;
                                phone.Text = loginResult.Data.Mobile;
                                this.buttonLogin.Visible = false;
                                this.label1.Visible = true;
                                this.label2.Visible = true;
                                buttonBind.Visible = true;
                                //记录账号和密码
                                WriteIni("user", username.Text, password.Text, System.Windows.Forms.Application.StartupPath + "\\Record.dll");
                                MessageBox.Show(loginResult.Msg);
                            }
                        }
                        else {
                            MessageBox.Show(loginResult.Msg);
                            buttonLogin.Invoke(new Action(() =>
                            {
                                buttonLogin.Text = "立即登录";
                                buttonLogin.Enabled = true;
                            }));
                        }
                    }));
                }).ContinueWith(task => Invoke(new Action(() =>
                {
                    MessageBox.Show(task.Exception.InnerException.Message);
                    buttonLogin.Text = "立即登录";
                    buttonLogin.Enabled = true;
                })), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ee)
            {
                // This catch only covers the synchronous setup above; exceptions inside the
                // background task reach the continuation instead.
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }


        }


        /// <summary>
        /// ini写入
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool WriteIni(string Section, string value1, string value2, string FilePath)
        {
            // The INI key names are fixed, and value1 and value2 are the values written under
            // them.
            long result = WritePrivateProfileString(Section, "username", value1, FilePath);

            //密码用当前 Windows 用户的密钥加密后记录
            result = WritePrivateProfileString(Section, "password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value2), null, DataProtectionScope.CurrentUser)), FilePath);

            if (result == 0)
                return false;

            else
                return true;
        }

        /// <summary>
        /// ini读取
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string ReadIni(string Section, string Key, string FilePath)
        {
            // Values longer than 1023 characters come back truncated.
            int size = 1024;

            StringBuilder RetVal = new StringBuilder(size);

            GetPrivateProfileString(Section, Key, "ERROR...", RetVal, size, FilePath);

            // The "ERROR..." default marks a missing key or file, which is mapped to null; a
            // stored value that is literally "ERROR..." also reads as null.
            if (RetVal.ToString() == "ERROR...")
                return null;
            else
                return RetVal.ToString();
        }



        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBind_Click(object sender, EventArgs e)
        {
            // HandleBind sets labelbind to "1" on success, so a second click only switches to the
            // shop button.
            if (labelbind.Text != "1")
            {
                DialogResult dialog = System.Windows.Forms.MessageBox.Show("您确认绑定该电脑吗？绑定后无法自行撤销", "绑定提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                // Cancel leaves the button and the state unchanged.
                if (dialog == DialogResult.OK)
                {
                    // This handler already runs on the UI thread, so Invoke runs the lambda at
                    // once, before the request starts.
                    buttonBind.Invoke(new Action(() =>
                    {
                        buttonBind.Text = "绑定中";
                        buttonBind.Enabled = false;
                    }));

                    try
                    {
                        // The bind request runs on the UI thread, using the secret and session key
                        // stored by the login handler.
                        Result res = HandleBind(labelUserSecret.Text, labelSessionKey.Text);

                        if (res.Status == 1)
                        {
                            buttonBind.Visible = false;
                            buttonLoginFinal.Visible = true;
                            MessageBox.Show("绑定成功");
                        }
                        else {
                            MessageBox.Show("绑定失败");
                            // On failure the button text and enabled state are restored so the
                            // user can retry.
                            buttonBind.Text = "绑定电脑";
                            buttonBind.Enabled = true;
                        }
                    }
                    catch (Exception ex) {
                        MessageBox.Show("绑定失败"+ ex.Message);
                        buttonBind.Text = "绑定电脑";
                        buttonBind.Enabled = true;
                    }

                }
            }
            else {
                buttonBind.Visible = false;
                buttonLoginFinal.Visible = true;
                MessageBox.Show("已经绑定了");
            }
        }

        /// <summary>
        /// 登录商城
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLoginFinal_Click(object sender, EventArgs e)
        {
            try
            {
                // AuthorizeLogin sends the stored session key and builds its machine mark from
                // labelUserSecret.
                LoginResult lr = AuthorizeLogin(labelSessionKey.Text);
                //只打开 http(s) 网址
                if (lr.Status == 1 && Uri.TryCreate(lr.Data.AuthorizeUrl, UriKind.Absolute, out Uri shopUrl) && (shopUrl.Scheme == Uri.UriSchemeHttp || shopUrl.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(shopUrl.AbsoluteUri);

                    // The form closes only after the address has been handed to Process.Start; on
                    // failure it stays open.
                    Close();
                }
                else
                {
                    MessageBox.Show("登录失败");
                }
            }
            catch (Exception ee) {
                MessageBox.Show("登录失败" + ee.Message);
            }
        }



        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="UserSecret"></param>
        /// <param name="SessionKey"></param>
        /// <returns></returns>
        public Result HandleBind(string UserSecret = "", string SessionKey = "")
        {
            //机械码加密
            string machinCode = DESHelper.DesEncrypt(UserSecret, MachineMark.sFingerPrintMainboard);
            // The same secret is combined with two different fingerprints, and the results are
            // sent as machineMark and machineMarkAll.
            string machinCodeAll = DESHelper.DesEncrypt(UserSecret, MachineMark.sFingerPrint);
            string paraCode = "machineMark=" + machinCode + "&machineMarkAll=" + machinCodeAll;
            string result = Post(url + "/Authorize/Bind", paraCode, SessionKey);

            Result rs = Newtonsoft.Json.JsonConvert.DeserializeObject<Result>(result);

            // The bind flag is recorded here, so buttonBind_Click sees "1" on any later click.
            if (rs.Status == 1) {
                labelbind.Text = "1";
            }
          
            return rs;
        }


        /// <summary>
        /// 鉴权
        /// </summary>
        /// <param name="UserSecret"></param>
        /// <param name="SessionKey"></param>
        /// <returns></returns>
        public Result Verification(string UserSecret = "", string SessionKey = "")
        {
            //机械码加密
            string machinCode = DESHelper.DesEncrypt(UserSecret, MachineMark.sFingerPrintMainboard);
            // Only the mainboard-based mark is sent; the server's reply is returned unchanged for
            // the caller to judge by Status.
            string paraCode = "machineMark=" + machinCode;
            string result = Post(url + "/Authorize/Verification", paraCode, SessionKey);

            Result rs = Newtonsoft.Json.JsonConvert.DeserializeObject<Result>(result);

            return rs;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="SessionKey"></param>
        /// <returns></returns>
        public LoginResult AuthorizeLogin(string SessionKey = "")
        {
            //机械码加密
            string UserSecret = labelUserSecret.Text;
            // The secret is read from the hidden label rather than passed in, so a successful
            // login must come first.
            string machinCode = DESHelper.DesEncrypt(UserSecret, MachineMark.sFingerPrintMainboard);
            string paraCode = "machineMark=" + machinCode;
            string result = Post(url + "/Authorize/Authorize", paraCode, SessionKey);

            LoginResult lr = Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResult>(result);
            return lr;
        }


        /// <summary>
        /// POST网络请求
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="paraUrlCoded">参数</param>
        /// <param name="Authorization">授权认证</param>
        /// <returns></returns>
        public string Post(string url = "", string paraUrlCoded = "", string Authorization = "")
        {
            // The Authorization header carries the raw session key and is sent even when it is
            // empty.
            string result = "";//返回结果

            //创建请求
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            //POST请求
            req.Method = "POST";
            req.Headers.Add("Authorization", Authorization);
            req.ContentType = "application/x-www-form-urlencoded";

            //写入POST数据
            byte[] data = Encoding.UTF8.GetBytes(paraUrlCoded);
            // ContentLength must be set before GetRequestStream, so the body length is fixed from
            // the UTF-8 bytes.
            req.ContentLength = data.Length;
            using (System.IO.Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }

            //获取响应返回
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            //获取结果
            using (var reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                // The body is decoded as UTF-8 whatever charset the response declares.
                result = reader.ReadToEnd();
            }

            return result;
        }

        /// <summary>
        /// 删除旧版桌面快捷方式
        /// </summary>
        private static void DeleteOldCreateNewShortcutAndStartup()
        {
            //1.旧版删除
            string DesktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

            // Three legacy desktop entries, matched by fixed names, are deleted if present; a
            // missing file is skipped.
            FileInfo fileInfoXp = new FileInfo(DesktopPath + "\\星辰汽配登录器.exe");
            if (fileInfoXp.Exists)
            {
                fileInfoXp.Delete();
            }
            FileInfo fileInfo0 = new FileInfo(DesktopPath + "\\星辰汽配.lnk");
            if (fileInfo0.Exists)
            {
                fileInfo0.Delete();
            }
            FileInfo fileInfo = new FileInfo(DesktopPath + "\\星辰汽配登录器.lnk");
            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }
            //生成桌面快捷方式
            string shortcutPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "\\星辰商城登录器XP版.lnk";
            //如果该快捷方式文件不存在
            FileInfo fileInfoShortcut = new FileInfo(shortcutPath);
            // The shortcut is created only when missing, so repeated launches do not rewrite an
            // existing one.
            if (!fileInfoShortcut.Exists)
            {
                // The shell COM object is created from its CLSID and cast to WshShell to reach
                // CreateShortcut.
                WshShell shell = (WshShell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);
                // The target is a fixed executable name in the startup folder, while the icon is
                // taken from the running executable's path.
                shortcut.TargetPath = System.Windows.Forms.Application.StartupPath + "\\星辰商城登录器XP版.exe";
                shortcut.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                shortcut.WindowStyle = 1;
                shortcut.Description = "星辰商城登录器XP版";
                shortcut.IconLocation = System.Windows.Forms.Application.ExecutablePath;
                shortcut.Save();
            }
        }

    }
}
