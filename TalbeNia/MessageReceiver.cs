/*
 * Restores and activates a form when another instance posts it a thread message, working as a
 * message filter in the application's message loop. It acts only on messages with no window
 * handle, which is how messages sent by MessageSender's PostThreadMessage calls arrive. It handles
 * the show, activate and close codes from the Messages enum.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TalbeNia
{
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
            // Messages aimed at a window are left for normal dispatch, so only thread messages go
            // on.
            if (m.HWnd != IntPtr.Zero)
            {
                return false;
            }

            // Returning true marks the message as handled, and any exception while showing the
            // form returns false instead.
            if (m.Msg == (int)Messages.WM_SHOWWINDOW)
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

            if (m.Msg == (int)Messages.WM_ACTIVATEAPP)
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

            // After closing the form, the method still returns false, so the close message keeps
            // going through the loop.
            if (m.Msg == (int)Messages.WM_CLOSE)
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
