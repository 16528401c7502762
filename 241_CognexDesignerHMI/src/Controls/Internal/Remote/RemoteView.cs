/*
 * Hosts a WPF view that runs in another process and tells that process how much screen space the
 * view occupies. Assigning RemotePath looks up or creates an XProcClient for the path in a static
 * cache. It then replaces the current content with the client's hosted control, or with a
 * RemoteViewError if anything throws. The Loaded and LayoutUpdated handlers call UpdateSizes,
 * which measures the control in screen coordinates and sends the size to the client only when it
 * has changed by more than FloatTolerance.
 */
using System;
using System.AddIn.Pipeline;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Properties;
using Cognex.Diagnostics;
using Microsoft.WindowsAPICodePack.Shell;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    public partial class RemoteView : UserControl
    {
         /// <summary>
         /// Smallest change in screen size that triggers a remote resize; a change from 800 to
         /// 800.0005 is ignored.
         /// </summary>
         public double FloatTolerance = 1e-3;
        XProcClient client;
        string remotePath;
        double width, height;
        /// <summary>
        /// Keyed by remote path and static, so a client created by one instance is reused by any
        /// later instance given the same path.
        /// </summary>
        private static Dictionary<string, XProcClient> p_clients = new Dictionary<string, XProcClient>();

        public string RemotePath
        {
            get => remotePath;
            set 
            {
                remotePath = value;

                // A null or whitespace path disconnects: the current content is disposed where
                // possible and then cleared.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    ConfigureRemoteView(remotePath);
                    return;
                }        

                if (Content is IDisposable component)
                {
                    component.Dispose();
                }
                Content = null;
            }
        }

        /// <summary>
        /// Forces resize of the display system (if RemoteView control is used in VisionPro's operator interface, it must be resized to match size of widget child process)
        /// </summary>
        public void UpdateSizes()
        {
            if (!IsVisible || !IsLoaded)
                return;

            // Both corners go through PointToScreen, so the size is in device pixels, matching
            // what the remote side converts back with PointFromScreen.
            Point topLeft = this.PointToScreen(new Point(0, 0));
            Point bottomRight = PointToScreen(new Point(ActualWidth, ActualHeight));

            var w = bottomRight.X - topLeft.X;
            var h = bottomRight.Y - topLeft.Y;

            // Layout updates fire often, so the remote call is skipped unless a dimension actually
            // changed.
            if (Math.Abs(width - w) > FloatTolerance || Math.Abs(height - h) > FloatTolerance)
            {
                width = w;
                height = h;

                try
                {
                    client?.Resize(width, height);
                }
                catch (Exception)
                {
                    Content = new RemoteViewError();
                }
            }
        }

        private void ConfigureRemoteView(string path)
        {
            try
            {
                if (!p_clients.ContainsKey(path))
                {
                    client = new XProcClient(path);
                     p_clients.Add(path, client);
                }
                else
                {
                    client = p_clients[path];
                }

                if (Content is IDisposable component)
                    component.Dispose();
                Content = client.HostedControl;
            }
            catch (Exception)
            {
                // Dropping the cache entry lets a later assignment of the same path try to connect
                // again.
                p_clients.Remove(path);
                Content = new RemoteViewError();
            }
      
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            UpdateSizes();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateSizes();
        }
    }
}
