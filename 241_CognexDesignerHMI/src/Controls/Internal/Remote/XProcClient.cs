using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    /// <summary>
    /// Connects to the view published by a child process. Used as a communication channel between host app and child process.
    /// Remote view components communicate each other using this class
    /// </summary>
    internal class XProcClient
    {
        IRemoteDocument remoteControl;
        private readonly FrameworkElement hostedControl;

        public XProcClient(string path)
        {
            try
            {               
                XProcConfig.RegisterChannel(false, path);      
            }
            catch (RemotingException)
            {
                //it may attempt to connect multiple times with RemoteView control instances with the same configuration
            }

            try
            {
                remoteControl = GetContent(path);
                hostedControl = FrameworkElementAdapters.ContractToViewAdapter(remoteControl.GetDocument());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public FrameworkElement HostedControl => hostedControl;

        public void Resize(double width, double height)
        {
            remoteControl.Resize(width, height);
        }

        private IRemoteDocument GetContent(string c)
        {
            return (IRemoteDocument)Activator.GetObject(typeof(IRemoteDocument), "ipc://" + c + "/RemoteDocument");
        }
    }
}
