/*
 * Drives the login window: the typed account is posted to the server and, on success, the stored
 * user decides the next step. A bound account goes straight to the machine check; an unbound one
 * swaps the login button for the bind button, and a confirmed bind follows. Either step closes the
 * dialog with OK only when the server accepts it. Machine marks are DES-encrypted with the user's
 * secret, so they can be built only after Login has stored a user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrivoTor.Commons;
using PrivoTor.Dtos;
using PrivoTor.Models;
using PrivoTor.Services;

namespace PrivoTor
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登录; a good login is kept in UserService, so later requests carry its SessionKey.
        /// </summary>
        public HandleResult<LoginDto> Login(string userName, string passWord)
        {
            var result = HandleResult<LoginDto>.From(RestClientService.Current.Post<LoginDto>("/Authorize/Login", new Dictionary<string, string>()
            {
                {"userName", userName},
                {"passWord", passWord},
            }));
            if (result.Success)
            {
                UserService.Current.SetUserStatus(result.Data);
            }
            return result;
        }

        /// <summary>
        /// 鉴权: is this the machine that the user bound?
        /// </summary>
        public HandleResult<object> Verification()
        {
            // Sends the same mainboard mark that Bind sends as machineMark.
            return HandleResult<object>.From(RestClientService.Current.Post<object>("/Authorize/Verification", new Dictionary<string, string>()
            {
                {"machineMark", EncryptMark(MachineMark.sFingerPrintMainboard)},
            }));
        }

        /// <summary>
        /// 绑定
        /// </summary>
        public HandleResult<object> Bind()
        {
            // machineMarkAll also covers processor count, OS version and system folder, while
            // later checks send only the narrower machineMark.
            return HandleResult<object>.From(RestClientService.Current.Post<object>("/Authorize/Bind", new Dictionary<string, string>()
            {
                {"machineMark", EncryptMark(MachineMark.sFingerPrintMainboard)},
                {"machineMarkAll", EncryptMark(MachineMark.sFingerPrint)},
            }));
        }

        /// <summary>
        /// 机械码加密, with the logged-in user's secret
        /// </summary>
        private static string EncryptMark(string machineMark)
        {
            // Only the first 8 bytes of the secret key the DES; with no stored user this line
            // throws NullReferenceException.
            return DESHelper.DesEncrypt(UserService.Current.GetUserStatus().UserSecret, machineMark);
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            var login = Login(textUserName.Text, textPassWord.Text);
            if (!login.Success)
            {
                MessageBox.Show(login.Msg);
            }
            else if (login.Data.IsBind)
            {
                Finish(Verification());
            }
            else
            {
                // Both buttons sit at the same spot, so this swaps them in place and the typed
                // account stays.
                buttonLogin.Visible = false;
                buttonBind.Visible = true;
            }
        }

        private void buttonBind_Click(object sender, EventArgs e)
        {
            DialogResult dialog = MessageBox.Show("您确认绑定该电脑吗？绑定后无法自行撤销", "绑定提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (dialog == DialogResult.OK)
            {
                Finish(Bind());
            }
        }

        /// <summary>
        /// Closes with OK when the step passed, else shows the server's message and stays.
        /// </summary>
        private void Finish(HandleResult<object> result)
        {
            if (result.Success)
            {
                // On a modal form this closes it, and Program.Main then starts MainForm.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(result.Msg);
            }
        }
    }
}
