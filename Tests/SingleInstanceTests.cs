/*
 * Tests TalbeNia's single-instance helpers. A named ProcessLock reports through AlreadyExists
 * whether the name is already taken, and its Dispose releases the named mutex so another thread
 * can take it. A MessageReceiver message filter shows, restores or closes its form depending on
 * the message number.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TalbeNia;
using Xunit;

namespace Tests
{
    public class SingleInstanceTests
    {
        [Fact]
        public void ProcessLockTellsWhetherTheLockExistsAndReleasesIt()
        {
            // A fresh name per run keeps this test clear of other runs and of any mutex left
            // behind.
            string name = "Test " + Guid.NewGuid();
            ProcessLock first = new ProcessLock(name);
            Assert.False(first.AlreadyExists);
            Assert.Throws<InvalidOperationException>(() => first.Lock());

            ProcessLock second = new ProcessLock(name);
            Assert.True(second.AlreadyExists);

            first.Dispose();
            // The name still exists after Dispose because second keeps it open; Mutex.OpenExisting
            // below depends on that.
            Assert.True(first.AlreadyExists);
            bool acquired = false;
            // A separate thread is needed because a Mutex is owned per thread and is reentrant.
            // WaitOne on this thread would succeed even if this thread still owned it, so only
            // another thread proves that no thread owns it.
            Thread other = new Thread(() =>
            {
                using (Mutex mutex = Mutex.OpenExisting(name))
                {
                    acquired = mutex.WaitOne(0);
                }
            });
            other.Start();
            other.Join();
            Assert.True(acquired);
            second.Dispose();
        }

        private static bool Send(IMessageFilter receiver, int msg, IntPtr window)
        {
            Message m = Message.Create(window, msg, IntPtr.Zero, IntPtr.Zero);
            return receiver.PreFilterMessage(ref m);
        }

        [Fact]
        public void MessageReceiverShowsRestoresAndClosesItsForm()
        {
            using (Form form = new Form())
            {
                IMessageFilter receiver = new MessageReceiver(form);

                // With a nonzero window handle, message 24 is not handled and the form stays
                // hidden; only the zero-handle message acts.
                Assert.False(Send(receiver, 24, new IntPtr(1)));
                Assert.False(form.Visible);

                Assert.True(Send(receiver, 24, IntPtr.Zero));
                Assert.True(form.Visible);

                form.WindowState = FormWindowState.Minimized;
                Assert.True(Send(receiver, 28, IntPtr.Zero));
                Assert.Equal(FormWindowState.Normal, form.WindowState);

                Assert.False(Send(receiver, 16, IntPtr.Zero));
                Assert.True(form.IsDisposed);
            }
        }
    }
}
