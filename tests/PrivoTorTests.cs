/*
 * Drives the client's login form, main form, REST client and error log against the server that the
 * base class starts fresh for each test. A successful login stores its status object in
 * UserService.Current, which Bind, Verification and MainForm then use; the binding shows only on a
 * later login.
 */
using System;
using System.IO;
using PrivoTor;
using PrivoTor.Commons;
using PrivoTor.Models;
using PrivoTor.Services;
using Xunit;

namespace Tests
{
    public class PrivoTorTests : ServerTest
    {
        private readonly LoginForm loginForm = new LoginForm();

        [Fact]
        public void LoginBindsThenVerifies()
        {
            var login = loginForm.Login(UserName, PassWord);
            Assert.True(login.Success);
            // Same checks that the stored object is this exact instance, not an equal copy.
            Assert.Same(login.Data, UserService.Current.GetUserStatus());
            Assert.False(login.Data.IsBind);

            Assert.True(loginForm.Bind().Success);
            // The first login's Data stays unbound, so a new login is needed to see the binding.
            Assert.True(loginForm.Login(UserName, PassWord).Data.IsBind);
            Assert.True(loginForm.Verification().Success);
        }

        [Fact]
        public void WrongPasswordGivesTheServerMessage()
        {
            var login = loginForm.Login(UserName, "wrong");

            Assert.False(login.Success);
            Assert.Equal("账号或密码错误", login.Msg);
            Assert.Null(UserService.Current.GetUserStatus());
        }

        [Fact]
        public void MainFormShowsTheUserAndReachesTheShop()
        {
            loginForm.Login(UserName, PassWord);
            loginForm.Bind();

            var mainForm = new MainForm();
            var shop = mainForm.Authorize();

            Assert.Contains("测试用户", mainForm.Controls["labelNikeName"].Text);
            Assert.True(shop.Success);
            Assert.StartsWith("http://www.shop-login.example/", shop.Data.AuthorizeUrl);
        }

        [Fact]
        public void RequestsCarryTheSessionKeyOnlyAfterLogin()
        {
            // The same request fails with a different message before and after login, which shows
            // that the session key is sent only once logged in.
            Assert.Equal("请先登录", RestClientService.Current.Post<object>("/Authorize/Verification").Msg);
            loginForm.Login(UserName, PassWord);
            Assert.Equal("该账号未绑定电脑", RestClientService.Current.Post<object>("/Authorize/Verification").Msg);
        }

        [Fact]
        public void ErrorLogIsWrittenAndReported()
        {
            // A unique marker keeps older log text from matching.
            var marker = Guid.NewGuid().ToString("N");

            SystemLogServices.Current.AddErrorLog(new Exception(marker), "测试");

            Assert.Contains(marker, File.ReadAllText(Path.Combine(FolderPathUtil.GetDataPath(@"\log"), "log.txt")));
            Assert.Contains(marker, File.ReadAllText(Server.ReportFile));
        }
    }
}
