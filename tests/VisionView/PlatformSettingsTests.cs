using Cognex.VisionView.Platform;
using Xunit;

namespace Tests.VisionView
{
    // Part 100: the display station's saved platform settings (user name and encrypted password).
    public class PlatformSettingsTests
    {
        [Fact]
        public void NewPasswordBytesReplaceTheCachedPassword()
        {
            var other = new VisionViewPlatformSettings { PasswordInternal = "new" };
            var settings = new VisionViewPlatformSettings { PasswordInternal = "old" };
            Assert.Equal("old", settings.PasswordInternal);

            settings.Password = other.Password;

            Assert.Equal("new", settings.PasswordInternal);
        }
    }
}
