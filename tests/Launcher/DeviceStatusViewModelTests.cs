using System.Threading.Tasks;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels;
using Xunit;

namespace Tests.Launcher
{
    // Part 073: the launcher's device status screen.
    public class DeviceStatusViewModelTests
    {
        // Closing the screen (twice, as nothing shows yet) while its devices are still being found: once they are
        // found, discovery ends quietly (no exception escapes it) and the screen completes as rejected.
        [Fact]
        public void RejectWhileDiscoveringEndsDiscoveryQuietly()
        {
            var factory = new NetworkServiceFactory();
            using (var ui = new RecordingContext())
            {
                DeviceStatusViewModel status = null;
                Task first = null, second = null;
                ui.Run(() =>
                {
                    status = new DeviceStatusViewModel(TestDevices.One(), CogNamerNetworkDeviceType.InSightFamily, new OptionsViewModel(), factory);
                    status.Initialize();
                    first = status.RejectCommand.Invoke();
                    second = status.RejectCommand.Invoke();
                });
                factory.Service.ScansEnd.SetResult(true);
                Assert.True(status.Completed.Wait(10000));
                ui.Run(() => { });
                ui.Run(() => { });
                Assert.Empty(ui.Escaped);
                Assert.True(first.Wait(10000) && second.Wait(10000));
                Assert.False(status.Completed.Result);
            }
        }

        // Finishing once the devices are found completes the screen as accepted.
        [Fact]
        public void FinishAfterDiscoveryCompletesTheScreen()
        {
            var factory = new NetworkServiceFactory();
            factory.Service.ScansEnd.SetResult(true);
            using (var ui = new RecordingContext())
            {
                DeviceStatusViewModel status = null;
                ui.Run(() =>
                {
                    status = new DeviceStatusViewModel(TestDevices.One(), CogNamerNetworkDeviceType.InSightFamily, new OptionsViewModel(), factory);
                    status.Initialize();
                });
                ui.Run(() => { });
                ui.Run(() => status.PrimaryOperationCommand.Invoke());
                Assert.True(status.Completed.Wait(10000));
                Assert.True(status.Completed.Result);
            }
        }
    }
}
