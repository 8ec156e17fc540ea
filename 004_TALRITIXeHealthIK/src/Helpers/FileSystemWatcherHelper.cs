/*
 * Exchanges encrypted text messages with another process through two folders. Requests go into the
 * remote folder as a new GUID name plus ".req", and the caller then waits there for the same name
 * with ".rsp". The other side watches the local folder for ".req" files and writes ".rsp" replies
 * into it. All content is encrypted with one symmetric algorithm set up in the constructor and
 * stored as Base64 text. WaitForResponse hands the polling to a thread-pool worker and blocks on a
 * shared State object until the worker signals. Read retries until the file opens, can delete it,
 * then decrypts.
 */
namespace TALRITIX.eHealth.IK.Helpers
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Konfiguracija;

    public class FileSystemWatcherHelper
    {
        /// <summary>
        /// Milliseconds, used as the limit for the WaitOne call, for the poll in WaitForFile and
        /// for the retry loop in Read.
        /// </summary>
        private readonly int timeout;
        private readonly string localFolder;
        private readonly string remoteFolder;
        private readonly bool deleteFileAfterRead;
        private const string requestExtension = ".req";
        private const string responseExtension = ".rsp";

        private const string encryptKey = "KEY_PLACEHOLDER_32_CHARACTERS___";
        private const string encryptVector = "IV_PLACEHOLDER16";

        public FileSystemWatcherHelper(Konfiguracija settings)
        {
            this.timeout = settings.CakajNaOdgovor;
            this.localFolder = settings.LokalnaMapa;
            this.remoteFolder = settings.OddaljenaMapa;
            this.deleteFileAfterRead = settings.IzbrisiDatotekoPoBranju;

            // The rijn field is static, so every construction replaces the algorithm, key and IV
            // used by all instances. An instance must exist before any Write or Read, because the
            // static EncryptString and DecryptString use it.
            rijn = SymmetricAlgorithm.Create(); //Create the instance of Managed Rijndael
            rijn.Key = Encoding.ASCII.GetBytes(encryptKey); // This Key must be in Ascii
            rijn.IV = Encoding.ASCII.GetBytes(encryptVector); // This Key must be in Ascii
        }

        public string WriteRequest(string request)
        {
            // Returns only the GUID name without extension; pass it to WaitForResponse to wait for
            // the matching reply.
            return Write(this.remoteFolder, Guid.NewGuid().ToString(), requestExtension, request);
        }

        public bool WaitForResponse(string fileWithoutExtension, out string fullPath)
        {
            var state = new State
            {
                FileWithoutExtension = fileWithoutExtension
            };

            ThreadPool.QueueUserWorkItem(this.WaitForFile, state);
            // Returns false only if the worker has not signalled within the timeout. The worker
            // also signals when its own poll runs out, leaving FullPath null, so fullPath is null
            // whenever no file was seen.
            var ret = state.eventWaitHandle.WaitOne(this.timeout);
            fullPath = state.FullPath;
            return ret;
        }

        private void WaitForFile(Object stateObject)
        {
            var state = stateObject as State;
            if (state == null)
            {
                return;
            }

            var fileToWaitFor = Path.Combine(this.remoteFolder, state.FileWithoutExtension + responseExtension);
            var sw = new Stopwatch();
            sw.Start();

            // Checks every 250 ms; with a timeout of 5000 that is about 20 checks before giving
            // up.
            while (sw.Elapsed.TotalMilliseconds < this.timeout)
            {
                if (File.Exists(fileToWaitFor))
                {
                    sw.Stop();
                    state.FullPath = fileToWaitFor;
                    state.eventWaitHandle.Set();
                    return;
                }

                Thread.Sleep(250);
            }

            sw.Stop();
            // Signals even on timeout so the waiting thread is released, with FullPath still null.
            state.eventWaitHandle.Set();
        }

        public FileSystemWatcher GetRequestWatcher()
        {
            return Get(this.localFolder, requestExtension, null);
        }

        public FileSystemWatcher GetRequestWatcher(Form syncForm)
        {
            return Get(this.localFolder, requestExtension, syncForm);
        }

        private static FileSystemWatcher Get(string folder, string extensionFilter, Form syncForm)
        {
            // The filter becomes "*.req". Watching only FileName changes raises events for files
            // being created, renamed or deleted, not for content writes.
            var watcher = new FileSystemWatcher(folder, "*" + extensionFilter);
            if (syncForm != null)
            {
                // With a form set, event handlers run on that form's UI thread instead of a pool
                // thread.
                watcher.SynchronizingObject = syncForm;
            }

            watcher.NotifyFilter = NotifyFilters.FileName;
            watcher.EnableRaisingEvents = true;
            return watcher;
        }

        public string WriteResponse(string fileWithoutExtension, string response)
        {
            return Write(this.localFolder, fileWithoutExtension, responseExtension, response);
        }

        public string Read(string fullPath)
        {
            var responseText = default(string);
            var readingSuccess = false;
            var sw = new Stopwatch();
            sw.Start();

            // The loop ends once a read succeeds, which stops the stopwatch, or when the timeout
            // passes. Opening fails while the writer still holds the file, and the catch below
            // turns that into another try.
            while (sw.IsRunning && sw.Elapsed.TotalMilliseconds < this.timeout)
            {
                try
                {
                    using (var stream = new FileStream(fullPath, FileMode.Open))
                    using (var fileContent = new StreamReader(stream))
                    {
                        responseText = fileContent.ReadToEnd();
                        readingSuccess = true;
                        sw.Stop();
                    }
                }
                catch
                {
                    // Na branje datoteke se lahko nekaj pocaka, sicer se ob parallel access exceptiona vrne prazen string.
                }

                Thread.Sleep(250);
            }

            // Deletes only after a successful read, so a file that never opened is left in place.
            if (this.deleteFileAfterRead && readingSuccess)
            {
                File.Delete(fullPath);
            }

            // If no read succeeded, responseText is still null and Convert.FromBase64String throws
            // ArgumentNullException.
            return DecryptString(responseText);
        }

        private static string Write(string folder, string fileWithoutExtension, string extension, string content)
        {
            // File.WriteAllText overwrites any existing file of the same name; the file holds
            // Base64 ciphertext.
            File.WriteAllText(Path.Combine(folder, fileWithoutExtension + extension), EncryptString(content));
            return fileWithoutExtension;
        }

        #region Encryption

        private static SymmetricAlgorithm rijn;

        private static String EncryptString(string clearText)
        {
            var clearBytes = Encoding.UTF8.GetBytes(clearText);
            var encryptor = rijn.CreateEncryptor();
            var encryptedBytes = encryptor.TransformFinalBlock(clearBytes, 0, clearBytes.Length);
            return Convert.ToBase64String(encryptedBytes);
        }

        private static string DecryptString(string encryptedText)
        {
            var encryptedBytes = Convert.FromBase64String(encryptedText);
            var decryptor = rijn.CreateDecryptor();
            var clearBytes = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            return Encoding.UTF8.GetString(clearBytes);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Shared between the thread in WaitForResponse and the pool worker. The ManualResetEvent
        /// stays set after Set, so a WaitOne that starts late still returns at once.
        /// </summary>
        private class State
        {
            public EventWaitHandle eventWaitHandle = new ManualResetEvent(false);
            public string FileWithoutExtension;
            public string FullPath;
        }

        #endregion
    }
}
