using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Mvvm;
using Xunit;

namespace Tests.Launcher
{
    // Part 073: the launcher's report screen.
    public class ReportViewModelTests
    {
        // Answers the screen's dialogs: the save dialog with the given file, any message or question by noting it.
        class Dialogs : IViewModelReceiver
        {
            readonly string _file;
            public bool MessageShown;

            public Dialogs(string file) { _file = file; }

            public bool Receive(BaseViewModel sender, BaseViewModel viewModel)
            {
                switch (viewModel)
                {
                    case SaveFileViewModel save: save.ChosenFile = _file; save.MarkComplete(true); return true;
                    case InformationalMessageViewModel message: MessageShown = true; message.MarkComplete(); return true;
                    case YesNoPromptViewModel question: MessageShown = true; question.MarkComplete(false); return true;
                }
                return false;
            }
        }

        // Saving the report as JSON (the default) writes the file and completes the screen as accepted, with no
        // failure message.
        [Fact]
        public void JsonReportIsSavedAsSuccess()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ReportViewModelTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var report = new ReportViewModel(TestDevices.One(), CogNamerNetworkDeviceType.InSightFamily, new OptionsViewModel(), new NetworkServiceFactory());
                var dialogs = new Dialogs(Path.Combine(folder, "report.json"));
                var broadcaster = new ViewModelBroadcaster();
                broadcaster.Add(dialogs);
                report.Broadcaster = broadcaster;
                Assert.True(Task.Run(() => report.PrimaryOperationCommand.Invoke()).Wait(10000));
                Assert.False(dialogs.MessageShown);
                Assert.True(report.Completed.Result);
                Assert.Contains("00:D0:24:01:02:03", File.ReadAllText(Path.Combine(folder, "report.json")));
                GC.KeepAlive(dialogs);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // Closing the screen (twice, as nothing shows yet) while its devices are still being found: once they are
        // found, discovery ends quietly.
        [Fact]
        public void RejectWhileDiscoveringEndsDiscoveryQuietly()
        {
            var factory = new NetworkServiceFactory();
            using (var ui = new RecordingContext())
            {
                ReportViewModel report = null;
                Task first = null, second = null;
                ui.Run(() =>
                {
                    report = new ReportViewModel(TestDevices.One(), CogNamerNetworkDeviceType.InSightFamily, new OptionsViewModel(), factory);
                    report.Initialize();
                    first = report.RejectCommand.Invoke();
                    second = report.RejectCommand.Invoke();
                });
                factory.Service.ScansEnd.SetResult(true);
                Assert.True(report.Completed.Wait(10000));
                ui.Run(() => { });
                ui.Run(() => { });
                Assert.Empty(ui.Escaped);
                Assert.True(first.Wait(10000) && second.Wait(10000));
                Assert.False(report.Completed.Result);
            }
        }
    }
}
