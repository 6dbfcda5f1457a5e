using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TalbeNia
{
    /// <summary>
    /// Register with Application.AddMessageFilter so it sees thread messages posted by a second
    /// instance.
    /// </summary>
    public class MessageReceiver : IMessageFilter
    {
        private Form owner;

        public MessageReceiver(Form owner)
        {
            this.owner = owner;
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Messages posted to a thread carry no window handle, so only those are handled;
            // window-bound messages pass on untouched.
            if (m.HWnd != IntPtr.Zero)
            {
                return false;
            }

            int showWindowMessageId = 24;
            // Shows a hidden form before restoring it; returning true marks the message as
            // consumed.
            if (m.Msg == showWindowMessageId)
            {
                try
                {
                    owner.Show();
                    if (owner.WindowState == FormWindowState.Minimized)
                    {
                        owner.WindowState = FormWindowState.Normal;
                    }

                    owner.Activate();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            int ShowMeMessageId = 28;
            // Same as above but without Show, so a hidden form stays hidden.
            if (m.Msg == ShowMeMessageId)
            {
                try
                {
                    if (owner.WindowState == FormWindowState.Minimized)
                    {
                        owner.WindowState = FormWindowState.Normal;
                    }

                    owner.Activate();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            // Even after a successful Close the method falls through and returns false, so the
            // message still goes to normal dispatch.
            int closeMessageId = 16;
            if (m.Msg == closeMessageId)
            {
                try
                {
                    owner.Close();
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }
    }
}
