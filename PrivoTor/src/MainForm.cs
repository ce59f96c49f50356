/*
 * Shows the logged-in user's nick name and mobile and, on a click, asks the server for the shop
 * address with this machine's encrypted mainboard mark, then opens it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using PrivoTor.Commons;
using PrivoTor.Dtos;
using PrivoTor.Models;
using PrivoTor.Services;

namespace PrivoTor
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            // Set, since Program creates this form only after the login dialog closed with OK.
            var user = UserService.Current.GetUserStatus();
            labelNikeName.Text = "用户名：" + user.NikeName;
            labelMobile.Text = "手机号：" + user.Mobile;
        }

        /// <summary>
        /// 登录商城: the shop address for this session on the bound machine
        /// </summary>
        public HandleResult<AuthorizeDto> Authorize()
        {
            var userSecret = UserService.Current.GetUserStatus().UserSecret;
            return HandleResult<AuthorizeDto>.From(RestClientService.Current.Post<AuthorizeDto>("/Authorize/Authorize", new Dictionary<string, string>()
            {
                {"machineMark", DESHelper.DesEncrypt(userSecret, MachineMark.sFingerPrintMainboard)},
            }));
        }

        private void buttonShop_Click(object sender, EventArgs e)
        {
            var result = Authorize();
            // Only an http(s) address is opened.
            if (result.Success && Uri.TryCreate(result.Data.AuthorizeUrl, UriKind.Absolute, out Uri shopUrl) && (shopUrl.Scheme == Uri.UriSchemeHttp || shopUrl.Scheme == Uri.UriSchemeHttps))
            {
                // A URL given to Process.Start opens in the default browser.
                Process.Start(shopUrl.AbsoluteUri);
            }
            else
            {
                // A success with an unusable address shows a fixed failure text rather than the
                // server's Msg.
                MessageBox.Show(result.Success ? "登录失败" : result.Msg);
            }
        }
    }
}
