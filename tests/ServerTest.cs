using System;
using System.IO;
using PrivoTor.Models;
using ShopLoginServer;
using Xunit;

// The tests share one port and the programs' singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test gets the stand-in server on a fresh copy of users.json, and no logged-in user.
    /// </summary>
    public abstract class ServerTest : IDisposable
    {
        protected const string UserName = "test";

        protected const string PassWord = "123456";

        protected readonly Server Server;

        protected readonly string DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

        protected ServerTest()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json"), DataFile);
            Server = new Server(DataFile);
            Server.Start();
            UserService.Current.SetUserStatus(null);
        }

        public void Dispose()
        {
            Server.Stop();
            File.Delete(DataFile);
            File.Delete(Server.ReportFile);
        }
    }
}
