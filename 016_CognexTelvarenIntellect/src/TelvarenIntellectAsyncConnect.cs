/*
 * Connects a TelvarenIntellectSystem without blocking the caller and reports the outcome through
 * the Completed event. The caller sets Address, UserName and Password and then calls Start, which
 * hands AsyncConnect to a timer. AsyncConnect connects and posts Completed through a hidden
 * Control, so the handler runs on the thread that built this object. A lock on the instance guards
 * that Control, which SafeBeginInvoke and Dispose share.
 */
#region Usings
using System;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Intellect.Internal;
#endregion

namespace Cognex.Telvaren.Intellect
{
    internal class TelvarenIntellectAsyncConnect : ITelvarenAsyncMethod, IDisposable
    {
        #region Locals
        /// <summary>
        /// Created in the constructor around the supplied browse client. After a successful connect
        /// it goes to Completed handlers, and Dispose leaves it alone.
        /// </summary>
        TelvarenIntellectSystem m_system;
        string m_userName;
        string m_password;
        string m_address;
        bool m_isDisposed = false;
        TelvarenIntellectTimer m_asyncConnectTimer = new TelvarenIntellectTimer();
        Control m_asyncInvoker = new Control();
        bool m_connectedSuccessfully = false;
        #endregion

        #region Properties
        /// <summary>
        /// These setters are write-only. AsyncConnect reads the fields when it runs, so set them
        /// before Start.
        /// </summary>
        public string Address
        {
            set { m_address = value; }
        }

        public string UserName
        {
            set { m_userName = value; }
        }

        public string Password
        {
            set { m_password = value; }
        }
        #endregion

        #region Constructor
        public TelvarenIntellectAsyncConnect(TelvarenIntellectNetBrowseClient netBrowseClient)
        {
            m_system = new TelvarenIntellectSystem(netBrowseClient);
            // CreateGraphics forces the control's window handle to be created now, on the
            // constructing thread, so later BeginInvoke calls reach that thread's message loop.
            m_asyncInvoker.CreateGraphics().Dispose();
        }
        #endregion

        #region Public Methods
        public void Start()
        {
            m_asyncConnectTimer.Start(AsyncConnect, 0, 0);
        }

        public void Abort()
        {
            m_system.Dispose();
        }

        /// <summary>
        /// Reports no measurable progress: it always returns -1 with an empty status.
        /// </summary>
        public int GetProgress(out string status)
        {
            status = String.Empty;
            return -1;
        }

        public event TelvarenCompletedEventHandler Completed;
        #endregion

        #region Private Methods
        private void AsyncConnect(object sender)
        {
            try
            {
                m_system.Connect(m_address, m_userName, m_password);
                m_connectedSuccessfully = true;
                // On success the args carry the system and no error. On failure they carry a null
                // system and the exception, so handlers tell the two apart by which one is null.
                SafeBeginInvoke(this.Completed, new object[] {this,new TelvarenCompletedEventArgs(m_system, null)});
            }
            catch (Exception ex)
            {
                SafeBeginInvoke(this.Completed, new object[] { this, new TelvarenCompletedEventArgs(null, ex) });
            }
        }

        /// <summary>
        /// Returns null when there is no handler, when Dispose has released the invoker, or when
        /// BeginInvoke throws; a throw is traced, not rethrown.
        /// </summary>
        private IAsyncResult SafeBeginInvoke(Delegate method, params object[] args)
        {
            try
            {
                if (method != null)
                {
                    // Uses the same lock as Dispose, so the invoker cannot be disposed between the
                    // null check and BeginInvoke.
                    lock (this)
                    {
                        if (m_asyncInvoker != null)
                        {
                            return m_asyncInvoker.BeginInvoke(method, args);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenIntellectAsyncConnect.SafeBeginInvoke exception\r\n" + ex.ToString());
            }
            return null;
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (m_isDisposed)
                return;
            
            m_isDisposed = true;

            if (!m_connectedSuccessfully)
            {
                // Not yet connected - need to instruct the TelvarenIntellectSystem to 
                // clean up resources, or the TelvarenIntellectNetBrowseClient termination
                // logic doesn't get to run
                m_system.Dispose();
            }

            m_asyncConnectTimer.Dispose();

            lock (this)
            {
                if (m_asyncInvoker != null)
                {
                    m_asyncInvoker.Dispose();
                    m_asyncInvoker = null;
                }
            }
        }
        #endregion
    }
}
