/*
 * Appends timestamped lines to a single log file and swallows any exception raised while writing.
 * The static constructor chooses the directory once. It tries the entry assembly's folder, then
 * the application base directory, then the host process's executable folder, and keeps the first
 * that passes a write test, else the current directory. A lock serializes writes within the
 * process. Each call opens and closes the file, so no handle stays open between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace KazalnikiKakovostiLib
{
    internal static class Log
    {
        static Log()
        {
            // Static field initializers run before this body, so LogFileName is already set here.
            _logPath = Path.Combine(ResolveLogDirectory(), LogFileName);
        }

        private static readonly string LogFileName = "KazalnikiKakovostiLib.log";

        private static readonly object _lock = new object();
        private static readonly string _logPath;

        public static void Write(string what)
        {
            try
            {
                // The format is day.month.year followed by 24-hour time with milliseconds.
                string timestamp = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff");

                lock (_lock)
                {
                    // Append creates the file on first use, and FileShare.Read lets other programs
                    // read the log while a line is being added.
                    using (var fs = new FileStream(_logPath, FileMode.Append, FileAccess.Write, FileShare.Read))
                    using (var sw = new StreamWriter(fs))
                    {
                        sw.Write(timestamp);
                        sw.Write(' ');
                        sw.WriteLine(what);
                    }
                }
            }
            catch
            {
                // Nikoli ne razdrejujemo glavne aplikacije zaradi neuspešnega pisanja loga
            }
        }

        private static string ResolveLogDirectory()
        {
            // 1) Directory of the ENTRY assembly (host .exe / first dll loaded)
            try
            {
                var entryAsm = Assembly.GetEntryAssembly();
                if (entryAsm != null && !string.IsNullOrEmpty(entryAsm.Location))
                {
                    string dir = Path.GetDirectoryName(entryAsm.Location);
                    if (!string.IsNullOrEmpty(dir) && IsDirWritable(dir))
                        return dir;
                }
            }
            catch { /* ignore */ }

            // 2) Application base directory
            try
            {
                string dir = AppContext.BaseDirectory;
                if (!string.IsNullOrEmpty(dir) && IsDirWritable(dir))
                    return dir;
            }
            catch { /* ignore */ }

            // 3) Process main module directory (exe path of the host process)
            try
            {
                var proc = Process.GetCurrentProcess();
                string exePath = proc.MainModule?.FileName;
                if (!string.IsNullOrEmpty(exePath))
                {
                    string dir = Path.GetDirectoryName(exePath);
                    if (!string.IsNullOrEmpty(dir) && IsDirWritable(dir))
                        return dir;
                }
            }
            catch { /* ignore */ }

            // 4) Fallback — current working directory
            return Directory.GetCurrentDirectory();
        }

        private static bool IsDirWritable(string dir)
        {
            try
            {
                // A directory counts as writable only if a probe file can be both created and
                // deleted. FileMode.Create overwrites a probe left behind earlier.
                string testFile = Path.Combine(dir, ".write-test.tmp");
                using (new FileStream(testFile, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                }
                File.Delete(testFile);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
