using Cognex.InSight;
using Cognex.InSight.EZBuilderView.Protocols;
using Xunit;

namespace Tests.EZBuilderView
{
    public class MCProtocolScannerDiagnosticsControllerTests
    {
        private class View : IMCProtocolScannerDiagnosticsView
        {
            public bool? Offline;
            public string MaxScanTime { get; set; }
            public string LastScanTime { get; set; }
            public string ConnectionAttempts { get; set; }
            public string WriteRequests { get; set; }
            public string WriteErrors { get; set; }
            public string ReadRequests { get; set; }
            public string ReadErrors { get; set; }
            public string InputErrors { get; set; }
            public SolmetorInSight InSight { get; set; }
            public void UpdateEnables(bool offline) { Offline = offline; }
        }

        /// <summary>A sensor that is connected but offline (the camera stand-in's job is not online) is given to the view as offline.</summary>
        [Fact]
        public void OfflineSensorEnablesTheViewAsOffline()
        {
            var camera = ProgramRunner.Start("InSightHost", "-a 127.0.0.85 -n camera85");
            var insight = new SolmetorInSight();
            try
            {
                ProgramRunner.WaitForPort("127.0.0.85", 1069);
                insight.Connect("127.0.0.85", "admin", "", false, false);
                Assert.Equal(SolmetorInSightState.Offline, insight.State);
                var view = new View();

                new MCProtocolScannerDiagnosticsController(view).InSight = insight;

                Assert.True(view.Offline);
            }
            finally
            {
                insight.Disconnect();
                if (!camera.HasExited) camera.Kill();
            }
        }
    }
}
