using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace PrivoTor.Commons
{
    /// <summary>
    /// 机器码: computed once from this machine's name, network cards and system, so it stays the same on one
    /// machine and differs on another. The mainboard mark uses fewer of these parts than the whole one.
    /// </summary>
    public static class MachineMark
    {
        private static readonly Lazy<string> fingerPrintMainboard = new Lazy<string>(() =>
            Hash(Environment.MachineName, MacAddresses()));

        private static readonly Lazy<string> fingerPrint = new Lazy<string>(() =>
            Hash(Environment.MachineName, MacAddresses(), Environment.ProcessorCount.ToString(),
                Environment.OSVersion.VersionString, Environment.SystemDirectory));

        /// <summary>
        /// 整机机器码
        /// </summary>
        public static string sFingerPrint => fingerPrint.Value;

        /// <summary>
        /// 主板机器码
        /// </summary>
        public static string sFingerPrintMainboard => fingerPrintMainboard.Value;

        private static string MacAddresses()
        {
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .OrderBy(mac => mac);
            return string.Join(",", macs);
        }

        private static string Hash(params string[] parts)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", parts)));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
