/*
 * Singleton error logger. It first appends a timestamped exception block to a local log file, then
 * posts the same text to the server. A failed upload is swallowed, but a failed file write reaches
 * the caller.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using PrivoTor.Commons;

namespace PrivoTor.Services
{
    public class SystemLogServices
    {
        private static SystemLogServices systemLogServices;

        private SystemLogServices()
        {

        }

        /// <summary>
        /// 当前类的实例
        /// </summary>
        public static SystemLogServices Current
        {
            get
            {
                if (systemLogServices == null)
                {
                    systemLogServices = new SystemLogServices();
                }
                return systemLogServices;
            }
        }

        public void AddErrorLog(Exception exception, string errorLink)
        {
            // Opened in append mode, so each call adds a block to log.txt and creates the file if
            // it is missing.
            using (StreamWriter writer = new StreamWriter(Path.Combine(FolderPathUtil.GetDataPath(@"\log"), "log.txt"), true))
            {
                writer.WriteLine("---" + errorLink + "---" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "---");
                writer.WriteLine(exception?.ToString() ?? string.Empty);
                writer.WriteLine("---------------------------------------------------------");
                writer.Close();
            }
            try
            {
                // The server copy has no timestamp. Because this goes through RestClientService,
                // it also carries the session key when one exists.
                RestClientService.Current.Post<object>("/Authorize/LogReport", new Dictionary<string, string>()
                {
                    {"content","---" + errorLink + "---" + exception?.ToString() }
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
