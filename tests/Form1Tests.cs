/*
 * Drives ralvaVo's Form1 against the shop-login server, with the account and data file inherited
 * from ServerTest. The tests cover the saved login shown at start, the login reply, binding and
 * the refusal of a second bind, the shop address, and the refusals of verification; several log in
 * again to see the state a bind left.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using PrivoTor.Commons;
using ralvaVo;
using Xunit;

namespace Tests
{
    public class Form1Tests : ServerTest
    {
        private const string Url = "http://www.shop-login.example/Authorize/";

        private readonly Form1 form = new Form1();

        private Result Login()
        {
            return JsonConvert.DeserializeObject<Result>(form.Post(Url + "Login", "userName=" + UserName + "&passWord=" + PassWord));
        }

        [Fact]
        public void StartShowsTheSavedLogin()
        {
            var record = Application.StartupPath + "\\Record.dll";
            var userName = Guid.NewGuid().ToString("N");
            form.WriteIni("user", userName, "secret", record);
            // The password may not stand as plain text in the record, yet a fresh Form1 must show
            // it.
            Assert.DoesNotContain("secret", File.ReadAllText(record));

            var started = new Form1();

            Assert.Equal(userName, started.Controls["username"].Text);
            Assert.Equal("secret", started.Controls["password"].Text);
            // A key that is absent reads as null.
            Assert.Null(Form1.ReadIni("user", "absent", record));
        }

        [Fact]
        public void LoginReturnsTheUser()
        {
            var result = Login();

            Assert.Equal(1, result.Status);
            Assert.Equal("测试用户", result.Data.NikeName);
            Assert.NotEmpty(result.Data.SessionKey);
            Assert.False(result.Data.IsBind);
        }

        [Fact]
        public void BindLetsVerificationPassAndRefusesASecondBind()
        {
            var user = Login().Data;

            Assert.Equal(1, form.HandleBind(user.UserSecret, user.SessionKey).Status);
            // The server keeps the decrypted mark, so the plain mainboard mark shows in the data
            // file.
            Assert.Contains(MachineMark.sFingerPrintMainboard, File.ReadAllText(DataFile));
            Assert.Equal(1, form.Verification(user.UserSecret, user.SessionKey).Status);
            Assert.True(Login().Data.IsBind);
            Assert.Equal("已经绑定了", form.HandleBind(user.UserSecret, user.SessionKey).Msg);
        }

        [Fact]
        public void ShopLoginReturnsTheShopAddress()
        {
            var user = Login().Data;
            form.HandleBind(user.UserSecret, user.SessionKey);
            // AuthorizeLogin takes only the session key, so the secret is placed in this label
            // first.
            form.Controls["labelUserSecret"].Text = user.UserSecret;

            var result = form.AuthorizeLogin(user.SessionKey);

            Assert.Equal(1, result.Status);
            Assert.StartsWith("http://www.shop-login.example/", result.Data.AuthorizeUrl);
        }

        [Fact]
        public void VerificationRefusesAnUnboundUserAnUnknownKeyAndAnotherMachine()
        {
            var user = Login().Data;
            Assert.Equal("该账号未绑定电脑", form.Verification(user.UserSecret, user.SessionKey).Msg);
            form.HandleBind(user.UserSecret, user.SessionKey);

            // An unknown session key is refused before any mark is checked.
            Assert.Equal("登录已失效，请重新登录", form.Verification(user.UserSecret, "unknown").Msg);
            // Right secret, other text: the mark decrypts but does not match the bound one.
            var otherMachine = "machineMark=" + DESHelper.DesEncrypt(user.UserSecret, "another machine");
            Assert.Equal("不是绑定的电脑", JsonConvert.DeserializeObject<Result>(form.Post(Url + "Verification", otherMachine, user.SessionKey)).Msg);
            // A wrong secret gives a mark that cannot decrypt to the bound one, with the same
            // refusal.
            Assert.Equal("不是绑定的电脑", form.Verification("another secret", user.SessionKey).Msg);
        }
    }
}
