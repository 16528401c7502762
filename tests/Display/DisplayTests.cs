using System;
using System.Diagnostics;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Xunit;

namespace Tests.Display
{
    [Collection("Windows")]
    public class DisplayTests
    {
        // Puts a display on a form and connects it to a camera (the InSightHost stand-in on a loopback address), pumping
        // the form's messages until the display reports the connect's end; returns the connect's error, if any.
        static Exception Connect(SolmetorInSightDisplay display, string address, string password)
        {
            Exception error = null;
            bool done = false;
            display.ConnectCompleted += (sender, e) => { error = e.Exception; done = true; };
            display.Connect(address, "admin", password, false);
            var watch = Stopwatch.StartNew();
            while (!done && watch.ElapsedMilliseconds < 60000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done);
            return error;
        }

        static Process StartHost(string arguments)
        {
            var host = ProgramRunner.Start("InSightHost", arguments);
            System.Threading.Thread.Sleep(1000);
            return host;
        }

        // A display connects to a camera that logs the user on (its job started online, so the display keeps the sheet's
        // results): the connect ends without an error, the display is connected and the formula bar's expression is the
        // current cell's, from the camera's sheet.
        [Fact]
        public void DisplayConnectsAndShowsTheCurrentCellsExpression()
        {
            using (var form = new Form())
            using (var display = new SolmetorInSightDisplay { Dock = DockStyle.Fill })
            {
                var host = StartHost("-a 127.0.0.31 -n camera31 -j disp.job -c A0=Hello -c B1=World --online");
                try
                {
                    form.Controls.Add(display);
                    form.Show();
                    Assert.Null(Connect(display, "127.0.0.31", ""));
                    Assert.True(display.Connected);
                    display.SetCurrentCell(0, 0);
                    Assert.Equal("\"Hello\"", display.CurrentCellExpression);
                    display.SetCurrentCell(1, 1);
                    Assert.Equal("\"World\"", display.CurrentCellExpression);
                }
                finally
                {
                    if (!host.HasExited) host.Kill();
                }
            }
        }

        // A camera that refuses the log-on ends the display's connect with the error, and the display stays unconnected.
        [Fact]
        public void DisplayRefusedByTheCameraIsNotConnected()
        {
            using (var form = new Form())
            using (var display = new SolmetorInSightDisplay { Dock = DockStyle.Fill })
            {
                var host = StartHost("-a 127.0.0.32 -n camera32 -p secret");
                try
                {
                    form.Controls.Add(display);
                    form.Show();
                    Assert.IsType<SolmetorInvalidLogonException>(Connect(display, "127.0.0.32", "wrong"));
                    Assert.False(display.Connected);
                }
                finally
                {
                    if (!host.HasExited) host.Kill();
                }
            }
        }
    }
}
