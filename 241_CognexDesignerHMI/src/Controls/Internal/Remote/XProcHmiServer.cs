using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Windows;
using System.Windows.Controls;
using Cognex.Explorer.ProcHost; // NativeHandleContractInsulator (part 430)

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{   
    /// <summary>
    /// Operates on the View side of the remote communivation channel. Carries out all operations on the remote view.
    /// </summary>
    internal class XProcHmiServer : MarshalByRefObject, IRemoteDocument
    {
        private readonly UserControl control;

        public XProcHmiServer(UserControl control)
        {
            this.control = control;
        }

        public INativeHandleContract GetDocument()
        {
            return new NativeHandleContractInsulator(Application.Current.Dispatcher.Invoke(() => CreateView()));
        }

        /// <summary>
        /// Change size of the remote control to the given values
        /// </summary>
        public void Resize(double width, double height)
        {
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                Point topLeft = control.PointFromScreen(new Point(0, 0));
                Point bottomRight = control.PointFromScreen(new Point(width, height));
                control.Width = bottomRight.X - topLeft.X;
                control.Height = bottomRight.Y - topLeft.Y;
            }));
        }

        /// <summary>
        /// Creates View contract on to the client window - represented by remote control
        /// </summary>
        private INativeHandleContract CreateView()
        {
            return FrameworkElementAdapters.ViewToContractAdapter(control);
        }
    }
}
