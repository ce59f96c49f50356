/*
 * Starts the client as a single instance, sends unhandled exceptions to the error log, and tidies
 * the desktop shortcuts in the background. It then shows the login dialog and runs the main form
 * only if login succeeds. The named mutex is held for the whole run and released when the main
 * form closes or the login is cancelled.
 */
using IWshRuntimeLibrary;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PrivoTor.Commons;
using PrivoTor.Services;

namespace PrivoTor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The values are read on a worker thread and thrown away, so whatever work MachineMark
            // does to produce them runs off the UI thread.
            Task.Factory.StartNew(() =>
            {
                var fingerPrint = MachineMark.sFingerPrint;
                var fingerPrintMainboard = MachineMark.sFingerPrintMainboard;
            });
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The mutex is named after the process name and owned from creation; createdNew is false when
            // another process of the same name already holds it. A renamed executable gets a
            // different name and is not blocked.
            Mutex mutex = new Mutex(true, Process.GetCurrentProcess().ProcessName, out bool createdNew);
            if (!createdNew)
            {
                MessageBox.Show("本程序已经在运行了，请不要重复运行！");
                Environment.Exit(1);
                return;
            }

            var systemLogServices = SystemLogServices.Current;

            // With CatchException, UI-thread exceptions go to ThreadException and the app keeps
            // running. This must be set before any control is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => systemLogServices.AddErrorLog(e.Exception, "UI线程异常");
            // Catches exceptions from other threads. The process still ends after this handler,
            // and a thrown object that is not an Exception is not logged.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                if (e.ExceptionObject is Exception exception)
                    systemLogServices.AddErrorLog(exception, "程序异常");
            };
            // The shortcut work does not depend on the login result.
            TaskCommon.CreateAsynTask(() =>
            {
                ShortcutAndStartup();
            });
            // If the dialog returns anything but OK, MainForm never opens and execution goes
            // straight to the mutex release.
            if (new LoginForm().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainForm());
            }
            // Runs on the same main thread that took ownership when the mutex was created.
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Deletes three old desktop entries on every start, then creates the new shortcut only if
        /// it is missing, so an existing one is never updated.
        /// </summary>
        static void ShortcutAndStartup()
        {
            var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            var fi = new FileInfo($@"{desktopPath}\远航汽配登录器.exe");
            if (fi.Exists)
            {
                fi.Delete();
            }
            var fi2 = new FileInfo($@"{desktopPath}\远航汽配.lnk");
            if (fi2.Exists)
            {
                fi2.Delete();
            }
            var fi3 = new FileInfo($@"{desktopPath}\远航汽配登录器.lnk");
            if (fi3.Exists)
            {
                fi3.Delete();
            }


            string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\远航商城登录器.lnk";

            FileInfo filesInfo = new FileInfo(shortcutPath);
            if (!filesInfo.Exists)
            {
                WshShell shell = new WshShell();

                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);

                // The target is a fixed file name in the startup folder, whatever the running
                // executable is called. The icon, by contrast, comes from the running executable.
                shortcut.TargetPath = Application.StartupPath + "\\远航商城登录器.exe";

                // The startup folder, whatever the current directory at run time.
                shortcut.WorkingDirectory = Application.StartupPath;

                // In WSH, 1 means a normal window, as opposed to 3 (maximised) or 7 (minimised).
                shortcut.WindowStyle = 1;

                shortcut.Description = "远航商城登录器";

                shortcut.IconLocation = Application.ExecutablePath;

                shortcut.Save();
            }
        }
    }
}
