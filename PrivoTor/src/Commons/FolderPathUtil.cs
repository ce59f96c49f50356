/*
 * Returns a folder under Data in the program's startup folder, creating it when absent.
 */
using System.IO;
using System.Windows.Forms;

namespace PrivoTor.Commons
{
    public static class FolderPathUtil
    {
        /// <summary>
        /// 程序数据目录下的子目录，不存在时创建
        /// </summary>
        public static string GetDataPath(string subPath)
        {
            // subPath is appended as is, so "\Logs" gives ...\Data\Logs.
            var path = Application.StartupPath + @"\Data" + subPath;
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
