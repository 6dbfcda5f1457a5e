/*
 * Holds a named system mutex so that a process can tell whether another process already holds the
 * same name, as a single-instance check. The constructor takes the lock at once, AlreadyExists
 * reports the result, and Dispose releases and closes it.
 */
using System;
using System.Threading;

namespace TalbeNia
{
    // ReSharper disable InconsistentNaming
    public class ProcessLock : IDisposable
    {
        private string applicationName;
        private Mutex mutex;
        private bool created;

        public ProcessLock(string applicationName)
        {
            this.applicationName = applicationName;
            Lock();
        }

        public void Dispose()
        {
            if (mutex == null)
                return;

            if (created)
            {
                // Only the creator owns the mutex, so only it releases it before closing it;
                // releasing from another thread throws.
                mutex.ReleaseMutex();
                mutex.Close();
                mutex = null;
                created = false;
            }
            else
            {
                mutex.Close();
                mutex = null;
            }
        }

        public bool AlreadyExists
        {
            get
            {
                // True when the named mutex already existed before this object's Lock call,
                // meaning another holder got there first.
                return !created;
            }
        }

        public void Lock()
        {
            if (created)
            {
                throw new InvalidOperationException("Mutex created twice in this Application!");
            }

            // A repeated attempt closes the old handle before opening a new one, so the earlier
            // handle is not kept open.
            if (mutex != null)
            {
                mutex.Close();
            }

            mutex = new Mutex(true, applicationName, out created);
        }
    }
}
