using System.Collections.Generic;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;
using Xunit;

namespace Tests.Launcher
{
    // Part 073: the secure connection screen's name-service settings.
    public class CnsSettingsViewModelTests
    {
        // Filling fresh settings from a controller's name service: a view that reads IsValid on each change of it
        // can read it every time, and ends up valid.
        [Fact]
        public void InitializeLetsAViewReadIsValidOnEachChange()
        {
            var settings = new CnsSettingsViewModel(null, null);
            var read = new List<bool>();
            settings.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(CnsSettingsViewModel.IsValid))
                    read.Add(settings.IsValid);
            };
            settings.Initialize(new Cns("cns.example.com", "secret"), "is1");
            Assert.True(read[read.Count - 1]);
        }
    }
}
