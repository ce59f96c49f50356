// Stand-in for the shop-login server, a host that can't be had here. A small HTTP server on port 8765 that
// keeps its users in a JSON file (users.json beside this file: password, nick name, mobile, user secret and
// the bound machine marks), checks what the clients post and answers {Status, Msg, Data} as they parse it.
// The clients reach it through http_proxy=http://127.0.0.1:8765, whatever host their URL names.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ShopLoginServer
{
    public class User
    {
        public string UserName { get; set; }

        public string PassWord { get; set; }

        public string NikeName { get; set; }

        public string Mobile { get; set; }

        public string UserSecret { get; set; }

        public string MachineMark { get; set; }

        public string MachineMarkAll { get; set; }
    }

    public class Server
    {
        public const int Port = 8765;

        private readonly HttpListener listener = new HttpListener();

        private readonly string dataFile;

        private readonly List<User> users;

        /// <summary>
        /// Session key to user, for this run only.
        /// </summary>
        private readonly Dictionary<string, User> sessions = new Dictionary<string, User>();

        public Server(string dataFile)
        {
            this.dataFile = dataFile;
            users = JsonConvert.DeserializeObject<List<User>>(File.ReadAllText(dataFile));
            listener.Prefixes.Add($"http://*:{Port}/");
        }

        /// <summary>
        /// Reports sent to /Authorize/LogReport, beside the data file.
        /// </summary>
        public string ReportFile => Path.ChangeExtension(dataFile, ".log");

        public static void Main(string[] args)
        {
            new Server(args.Length > 0 ? args[0] : "users.json").Start();
            Console.WriteLine($"shop-login stand-in on port {Port}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                byte[] body;
                lock (users)
                {
                    body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Handle(context.Request)));
                }
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private object Handle(HttpListenerRequest request)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd().Split('&'))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                if (parts.Length == 2)
                {
                    form[Uri.UnescapeDataString(parts[0])] = Uri.UnescapeDataString(parts[1].Replace('+', ' '));
                }
            }
            form.TryGetValue("machineMark", out var machineMark);
            switch (request.Url.AbsolutePath)
            {
                case "/Authorize/Login":
                    form.TryGetValue("userName", out var userName);
                    form.TryGetValue("passWord", out var passWord);
                    return Login(userName, passWord);
                case "/Authorize/LogReport":
                    form.TryGetValue("content", out var content);
                    File.AppendAllText(ReportFile, content + Environment.NewLine);
                    return Reply(1, "已记录");
            }
            var sessionKey = request.Headers["Authorization"];
            if (string.IsNullOrEmpty(sessionKey))
            {
                return Reply(0, "请先登录");
            }
            if (!sessions.TryGetValue(sessionKey, out var user))
            {
                return Reply(0, "登录已失效，请重新登录");
            }
            switch (request.Url.AbsolutePath)
            {
                case "/Authorize/Bind":
                    form.TryGetValue("machineMarkAll", out var machineMarkAll);
                    return Bind(user, Decrypt(user, machineMark), Decrypt(user, machineMarkAll));
                case "/Authorize/Verification":
                    return Check(user, machineMark) ?? Reply(1, "验证通过");
                case "/Authorize/Authorize":
                    return Check(user, machineMark) ?? Reply(1, "授权成功", new
                    {
                        AuthorizeUrl = "http://www.shop-login.example/Shop?sessionKey=" + sessionKey,
                    });
            }
            return Reply(0, "接口不存在");
        }

        private object Login(string userName, string passWord)
        {
            var user = users.FirstOrDefault(u => u.UserName == userName);
            if (user == null || user.PassWord != passWord)
            {
                return Reply(0, "账号或密码错误");
            }
            var sessionKey = Guid.NewGuid().ToString("N");
            sessions[sessionKey] = user;
            return Reply(1, "登录成功", new
            {
                SessionKey = sessionKey,
                user.NikeName,
                user.Mobile,
                user.UserName,
                user.UserSecret,
                IsBind = user.MachineMark != null,
            });
        }

        private object Bind(User user, string machineMark, string machineMarkAll)
        {
            if (user.MachineMark != null)
            {
                return Reply(0, "已经绑定了");
            }
            if (machineMark == null || machineMarkAll == null)
            {
                return Reply(0, "机器码无效");
            }
            user.MachineMark = machineMark;
            user.MachineMarkAll = machineMarkAll;
            File.WriteAllText(dataFile, JsonConvert.SerializeObject(users, Formatting.Indented));
            return Reply(1, "绑定成功");
        }

        /// <summary>
        /// Null when the posted mark decrypts to the bound one, else the refusal.
        /// </summary>
        private object Check(User user, string machineMark)
        {
            if (user.MachineMark == null)
            {
                return Reply(0, "该账号未绑定电脑");
            }
            return Decrypt(user, machineMark) == user.MachineMark ? null : Reply(0, "不是绑定的电脑");
        }

        /// <summary>
        /// Undoes the clients' DES: hex text, keyed by the first 8 bytes of the user's secret. Null when the
        /// mark is absent or was not encrypted with that secret.
        /// </summary>
        private static string Decrypt(User user, string hex)
        {
            try
            {
                var data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                var key = new byte[8];
                var secret = Encoding.UTF8.GetBytes(user.UserSecret);
                Array.Copy(secret, key, Math.Min(8, secret.Length));
                using (var des = new DESCryptoServiceProvider { Key = key, IV = key })
                {
                    return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static object Reply(int status, string msg, object data = null)
        {
            return new { Status = status, Msg = msg, Data = data };
        }
    }
}
