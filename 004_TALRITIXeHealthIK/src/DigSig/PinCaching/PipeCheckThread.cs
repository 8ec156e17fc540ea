/*
 * Runs a background loop that, until stopped, rereads the pipe name, tests the pipe with
 * PinManagerPinCacher.PipeExists, stores the result in PipeOk and then sleeps for interval
 * milliseconds. CurrentPipeName and PipeOk are written by that thread and read by other threads.
 * The stop flag is volatile, so a write by Abort on another thread is seen by the loop.
 */
using System;
using System.Threading;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>
    /// Checks in the background, every interval, whether the PinManager program's named pipe is
    /// there, so that PinManagerPinCacher can answer IsAvailable without waiting on the pipe.
    /// </summary>
    internal class PipeCheckThread
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly int interval;
        private readonly string appName;
        private readonly int existsTimeout;
        private Thread thread;
        private volatile bool stop;

        public PipeCheckThread(int interval, string appName, string pipeName, int existsTimeout, bool start)
        {
            this.interval = interval;
            this.appName = appName;
            this.CurrentPipeName = pipeName;
            this.existsTimeout = existsTimeout;
            if (start)
            {
                Start();
            }
        }

        public string CurrentPipeName { get; private set; }

        public bool PipeOk { get; private set; }

        public bool Running => thread != null && thread.IsAlive;

        /// <summary>Checks now; with refreshName the pipe name is read again first.</summary>
        public void Check(bool refreshName)
        {
            if (refreshName)
            {
                // A null from the registry keeps the previous name, so a missing entry does not
                // blank it.
                CurrentPipeName = PinManagerPinCacher.GetPipeNameFromRegistry() ?? CurrentPipeName;
            }

            PipeOk = PinManagerPinCacher.PipeExists(CurrentPipeName, existsTimeout);
        }

        public void Start()
        {
            stop = false;
            // IsBackground lets the process exit without waiting for this loop.
            thread = new Thread(Run) { IsBackground = true, Name = appName + " pipe check" };
            thread.Start();
        }

        public void Abort()
        {
            // Only sets the flag: the loop ends after its current check and sleep, so Running can
            // stay true for up to existsTimeout plus interval milliseconds.
            stop = true;
        }

        private void Run()
        {
            while (!stop)
            {
                try
                {
                    Check(true);
                }
                catch (Exception ex)
                {
                    // Any exception counts as a missing pipe, and the loop carries on to the next
                    // round.
                    Log.Debug("Pipe check failed: " + ex.Message);
                    PipeOk = false;
                }

                Thread.Sleep(interval);
            }
        }
    }
}
