using System;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text.RegularExpressions;
using Cognex.InSight.Internal;
using Cognex.InSight.Mocking;
using Cognex.InSight.Remoting;
using Cognex.Remoting.CogSocket;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.Display.Debugging
{
    class CogSocketTest
    {
        private static readonly Regex sHostAndPortMatcher = new Regex(@"ws://(.*):(\d*)/", RegexOptions.Compiled);

        private readonly ICogSocketRecordHandler _recordHandler;
        private readonly IDisposable _recorder;
        private SolmetorInSight _camera;

        public CogSocketTest(ICogSocketRecordHandler sessionToMaintain)
        {
            _recordHandler = sessionToMaintain;

            var previewHandler = new LoggerPreviewHandler();
            
            _camera = null;
        }

        public void Connect(String camAddress)
        {
            try
            {
                // Any earlier camera is disconnected and released first, so at most one connection
                // is held at a time.
                DisposeCamera();
                _camera = new SolmetorInSight();
                var hostName = sHostAndPortMatcher.Match(camAddress).Groups[1].ToString();
                // An address that does not match, or has no port digits, gives an empty group, and
                // int.Parse then throws FormatException; the catch below cleans up and rethrows
                // it.
                var port = int.Parse(sHostAndPortMatcher.Match(camAddress).Groups[2].ToString());

                IPAddress[] ips = Dns.GetHostAddresses(hostName);
                // Only the first resolved address is used, and indexing throws if the host
                // resolves to none. Both URIs are built from the IP rather than the host name, and
                // the socket scheme changes from ws to wss.
                IPAddress ip = ips[0];
                _camera.Connect(new Uri(string.Format("wss://{0}:{1}", ip, port)),
                                new Uri(string.Format("http://{0}:{1}", ip, port)),
                                "cam", "admin", "", false);
            }
            catch (Exception)
            {
                // Drops a partly built camera so that a failed Connect leaves the object
                // disconnected before the exception propagates.
                DisposeCamera();
                throw;
            }
        }

        public void Close()
        {
            if (_camera != null)
            {
                DisposeCamera();
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }

        public void Listen(String listenAddress, CogSocketEventHandler handler)
        {
            if (_camera != null)
            {
                // Listener registration is done on the device API cast to CogSocketRecorder, so it
                // relies on the camera's device API being that type.
                _camera.CogSocket.DeviceApi.CastTo<CogSocketRecorder>().AddListener(listenAddress, handler);
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }

        public void Unlisten(String listenAddress, CogSocketEventHandler handler)
        {
            if (_camera != null)
            {
                _camera.CogSocket.DeviceApi.CastTo<CogSocketRecorder>().RemoveListener(listenAddress, handler);
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }

        public void Put(String putAddress, String value)
        {
            if (_camera != null)
            {
                _camera.CogSocket.DeviceApi.PutAsync<object>(putAddress, value);
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }
        
        public void Get(String getAddress)
        {
            if (_camera != null)
            {
                // Builds an HTTP URL from the address and fetches it as an image; the returned
                // value is ignored.
                _camera.CogSocket.GetImageByHttp(_camera.CogSocket.MakeHttpUrl(getAddress), null,
                    null, null, null, null,
                    null, "0");
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }

        public void Post(string postAddress, string value)
        {
            if (_camera != null)
            {
                // The value is sent as an array split on commas, so "1,2,3" posts three strings
                // and a value without commas posts one.
                _camera.CogSocket.DeviceApi.PostAsync<object>(postAddress, value.Split(','));
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }
        }

        public String Trigger()
        {
            if (_camera != null)
            {
                // Fires a manual acquisition, then reads back and returns the URL of the latest
                // acquired image.
                _camera.CogSocket.Acq.ManualTrigger(true);
            }
            else
            {
                throw new InvalidOperationException("Not connected to a camera.");
            }

            return _camera.CogSocket.Acq.LatestAcqImageUrl;
        }

        private void DisposeCamera()
        {
            if (_camera != null)
            {
                // Disconnect runs before Dispose. Nulling the field makes later calls, including
                // the one from the finalizer, do nothing.
                _camera.Disconnect();
                _camera.Dispose();
                _camera = null;
            }
        }

        ~CogSocketTest()
        {
            // Releases any camera still held when the object is collected without Close having
            // been called.
            DisposeCamera();
            _recorder?.Dispose();
        }
    }

    /// <summary>
    /// Console-only preview sink: each notification prints a tag for its kind, the record's path
    /// and its start time, and socket requests also print their id.
    /// </summary>
    internal class LoggerPreviewHandler : ICogSocketRecordPreviewHandler
    {
        void ICogSocketRecordPreviewHandler.MarkOutgoing(CogSocketRecord record)
        {
            Console.WriteLine("[Start Req] {0} {1} @ {2}", record.Id, record.Path, record.StartTime);
        }

        void ICogSocketRecordPreviewHandler.MarkIncoming(CogSocketRecord record)
        {
            Console.WriteLine("[_End_ Req] {0} {1} @ {2}", record.Id, record.Path, record.StartTime);
        }

        void ICogSocketRecordPreviewHandler.MarkStarted(HttpRequestRecord record)
        {
            Console.WriteLine("[Start HTP] {0} {1} @ {2}", "HTTP", record.Path, record.StartTime);
        }

        void ICogSocketRecordPreviewHandler.MarkEnded(HttpRequestRecord record)
        {
            Console.WriteLine("[_End_ HTP] {0} {1} @ {2}", "HTTP", record.Path, record.StartTime);
        }

        void ICogSocketRecordPreviewHandler.MarkEvent(CogSocketEventRecord record)
        {
            Console.WriteLine("[Event] {0} @ {1}", record.Path, record.StartTime);
        }
    }
}
