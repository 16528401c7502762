using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.Explorer.InSight.JobView.Internal
{
   /// <summary>
   /// The modal progress window the job view shows while a camera request is still unanswered after
   /// the client's first short wait (the client keeps the waiter listening and hands it over through
   /// MsgWaiterProgressRequested). The waiter's own WaitOne runs on a worker thread, so the window
   /// stays painted and blocks the user's input until the wait ends; WaitOne also unhooks the waiter.
   /// </summary>
   internal sealed class MsgWaiterBlockingForm : Form
   {
      private readonly MsgWaiter mWaiter;
      private bool mReceived;

      private MsgWaiterBlockingForm(MsgWaiter waiter)
      {
         mWaiter = waiter;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         ControlBox = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(240, 40);
         UseWaitCursor = true;
         Controls.Add(new ProgressBar
         {
            Style = ProgressBarStyle.Marquee,
            Bounds = new Rectangle(10, 10, 220, 20),
         });
      }

      /// <summary>
      /// Waits for the waiter's message (at most MsgWaiter.MaxWaitTime) behind the modal window.
      /// Returns false when the wait ended without a reply.
      /// </summary>
      public static bool WaitOne(MsgWaiter waiter)
      {
         using (var form = new MsgWaiterBlockingForm(waiter))
         {
            form.ShowDialog();
            return form.mReceived;
         }
      }

      protected override void OnShown(System.EventArgs e)
      {
         base.OnShown(e);
         var worker = new Thread(() =>
         {
            bool received = mWaiter.WaitOne();
            BeginInvoke((MethodInvoker)delegate
            {
               mReceived = received;
               Close();
            });
         });
         worker.IsBackground = true;
         worker.Start();
      }
   }
}
