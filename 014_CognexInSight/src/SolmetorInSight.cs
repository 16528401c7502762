using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.XPath;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    #region internal class AsyncConnectThread : IDisposable
    /// <summary>
    /// Runs every connect request on one long-lived background thread instead of starting a new
    /// thread for each request.
    /// </summary>
    internal class AsyncConnectThread : IDisposable
    {
        private SolmetorInSight _insight;
        private System.Threading.Thread _asyncThread;
        bool _abort = false;
        System.Threading.AutoResetEvent _threadEvent = new System.Threading.AutoResetEvent(false);
        object[] _args;

        public AsyncConnectThread(SolmetorInSight insight)
        {
            _insight = insight;                
            _asyncThread = new System.Threading.Thread(AsyncConnectHandler);
            // A background thread does not keep the process alive at exit.
            _asyncThread.IsBackground = true;
            _asyncThread.Name = "Connect";
            _asyncThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            _asyncThread.Start();
        }

        public void AsyncConnect(object[] args)
        {
            // Only the latest arguments are kept; a second request before the thread wakes
            // replaces the first.
            _args = args;
            _threadEvent.Set();
        }

        void AsyncConnectHandler()
        {
            try
            {
                while (true)
                {
                    _threadEvent.WaitOne();
                    // Checked after each wake so Dispose can stop the loop by setting the flag and
                    // signalling.
                    if (_abort)
                        break;
                    // The argument array must hold six items in exactly this order and with these
                    // types, or the cast throws and the request is logged and skipped.
                    object[] args = _args;
                    try
                    {
                        _insight.AsyncConnect(args[0], (string)args[1], (string)args[2], (bool)args[3], (SolmetorInSightLanguage)args[4], (System.Threading.Thread)args[5]);
                    }
                    catch (Exception ex)
                    {
                        Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSight.AsyncConnectThread.AsyncConnectHandler", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSight.AsyncConnectThread.AsyncConnectHandler", ex);
                // After an exception the thread has ended, so Dispose sees the flag and does not
                // signal again.
                _abort = true;
            }
        }

        public void Dispose()
        {
            // Only signals once; the thread exits on its next wake rather than being joined.
            if (!_abort)
            {
                _abort = true;
                _threadEvent.Set();
            }
        }
    }
    #endregion

// Compact-framework stand-in for System.Diagnostics.Trace (the desktop framework has its own)
#if PocketPC
    #region internal class Trace
    internal class Trace
    {
        /// <summary>
        /// Calls to these methods are removed unless DEBUG is defined, so their arguments are not
        /// evaluated either.
        /// </summary>
        [System.Diagnostics.ConditionalAttribute("DEBUG")]
        public static void WriteLineIf(bool condition, string s)
        {
        }
        [System.Diagnostics.ConditionalAttribute("DEBUG")]
        public static void WriteLine(string s)
        {
        }

        [System.Diagnostics.ConditionalAttribute("DEBUG")]
        public static void Indent()
        {
        }
        [System.Diagnostics.ConditionalAttribute("DEBUG")]
        public static void Unindent()
        {
        }
        public static System.Diagnostics.TraceListenerCollection Listeners
        {
            get { return System.Diagnostics.Debug.Listeners; }
        }
		   }
    #endregion
#endif
}

// Compact-framework stand-ins for the desktop serialization classes (the desktop framework has its own)
#if PocketPC
namespace System.Runtime.Serialization
{
	/// <since>1.0</since>
	public class SerializationInfo
	{
		/// <since>1.0</since>
		internal byte[] GetValue(string p, Type type)
		{
			// Always throws; these types exist only so shared serialization code compiles on this
			// platform.
			throw new Exception("The method or operation is not implemented.");
		}
	}

    /// <since>1.0</since>
	public class StreamingContext
	{
	}
}
#endif
