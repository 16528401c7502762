using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Xunit;

namespace Tests.Display
{
    [Collection("Windows")]
    public class DisplayTests
    {
        /// <summary>What the display showed once its connect had ended.</summary>
        [Serializable]
        public class Seen
        {
            public string Error;
            public bool Connected;
            public string[] Expressions;
        }

        /// <summary>Puts a display on a form run by a message loop on a thread of its own (as a program's Main runs it),
        /// connects it to a camera and, once the connect has ended, reads the expressions of the given cells
        /// (row, column pairs) on the form's thread; the form closes before the camera ends. It runs in an application
        /// domain of its own, since Mono's forms marshal every synchronous call to the first window thread of a
        /// domain.</summary>
        public class Window : MarshalByRefObject
        {
            public Seen Run(string address, string password, int[] cells)
            {
                var seen = new Seen();
                var completed = new ManualResetEvent(false);
                var shown = new ManualResetEvent(false);
                Form form = null;
                SolmetorInSightDisplay display = null;
                var thread = new Thread(() =>
                {
                    form = new Form();
                    display = new SolmetorInSightDisplay { Dock = DockStyle.Fill };
                    form.Controls.Add(display);
                    form.Shown += (sender, e) => shown.Set();
                    Application.Run(form);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                try
                {
                    if (!shown.WaitOne(60000)) throw new TimeoutException("no window");
                    form.Invoke(new Action(() =>
                    {
                        display.ConnectCompleted += (sender, e) => { seen.Error = e.Exception?.GetType().Name; completed.Set(); };
                        display.Connect(address, "admin", password, false);
                    }));
                    if (!completed.WaitOne(60000)) throw new TimeoutException("the connect did not end");
                    form.Invoke(new Action(() =>
                    {
                        seen.Connected = display.Connected;
                        seen.Expressions = new string[cells.Length / 2];
                        for (int i = 0; i < seen.Expressions.Length; i++)
                        {
                            display.SetCurrentCell(cells[2 * i], cells[2 * i + 1]);
                            seen.Expressions[i] = display.CurrentCellExpression;
                        }
                    }));
                }
                finally
                {
                    if (form != null && form.IsHandleCreated) form.Invoke(new Action(form.Close));
                    thread.Join(60000);
                }
                return seen;
            }
        }

        // Starts a camera (the InSightHost stand-in on a loopback address), waits until its image and spreadsheet port
        // (TCP 1069) takes connections, and runs the display's window in a domain of its own against it.
        static Seen Connect(string host, string address, string password, params int[] cells)
        {
            Process camera = ProgramRunner.Start("InSightHost", host);
            AppDomain domain = AppDomain.CreateDomain("Display", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                ProgramRunner.WaitForPort(address, 1069);
                var window = (Window)domain.CreateInstanceAndUnwrap(typeof(Window).Assembly.FullName, typeof(Window).FullName);
                return window.Run(address, password, cells);
            }
            finally
            {
                if (!camera.HasExited) camera.Kill();
                var unload = new Thread(() =>
                {
                    try
                    {
                        AppDomain.Unload(domain);
                    }
                    catch (CannotUnloadAppDomainException)
                    {
                    }
                }) { IsBackground = true };
                unload.Start();
                unload.Join(10000);
            }
        }

        // A display connects to a camera that logs the user on (its job started online, so the display keeps the sheet's
        // results): the connect ends without an error, the display is connected and the formula bar's expression is the
        // current cell's, from the camera's sheet.
        [Fact]
        public void DisplayConnectsAndShowsTheCurrentCellsExpression()
        {
            Seen seen = Connect("-a 127.0.0.31 -n camera31 -j disp.job -c A0=Hello -c B1=World --online", "127.0.0.31", "", 0, 0, 1, 1);
            Assert.Null(seen.Error);
            Assert.True(seen.Connected);
            Assert.Equal(new[] { "\"Hello\"", "\"World\"" }, seen.Expressions);
        }

        // A camera that refuses the log-on ends the display's connect with the error, and the display stays unconnected.
        [Fact]
        public void DisplayRefusedByTheCameraIsNotConnected()
        {
            Seen seen = Connect("-a 127.0.0.32 -n camera32 -p secret", "127.0.0.32", "wrong");
            Assert.Equal("SolmetorInvalidLogonException", seen.Error);
            Assert.False(seen.Connected);
        }
    }
}
