// Stand-in for the Windows Script Host object model (COM, IWshRuntimeLibrary), which Mono lacks:
// CreateShortcut gives a shortcut whose Save writes its fields to the shortcut's path as text lines.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string WorkingDirectory { get; set; }

        int WindowStyle { get; set; }

        string Description { get; set; }

        string IconLocation { get; set; }

        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut { FullName = pathLink };
        }

        private class Shortcut : IWshShortcut
        {
            public string FullName { get; set; }

            public string TargetPath { get; set; }

            public string WorkingDirectory { get; set; }

            public int WindowStyle { get; set; }

            public string Description { get; set; }

            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[]
                {
                    "[Shortcut]",
                    "TargetPath=" + TargetPath,
                    "WorkingDirectory=" + WorkingDirectory,
                    "WindowStyle=" + WindowStyle,
                    "Description=" + Description,
                    "IconLocation=" + IconLocation,
                });
            }
        }
    }
}
