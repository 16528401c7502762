using Cognex.Designer.Utils.IO;
using Xunit;

namespace Tests.RemoteEditor
{
    public class NewProjectNameTests
    {
        [Fact]
        public void FurtherInvalidCharactersAreRefusedAfterTheUsualRules()
        {
            var hash = new[] { '#' };
            Assert.True(FileHelper.ValidateFilename("Line1", out string message, hash));
            Assert.Null(message);
            Assert.False(FileHelper.ValidateFilename("Line#1", out message, hash));
            Assert.Contains("#", message);
            Assert.False(FileHelper.ValidateFilename("Line1.", out message, hash));
        }
    }
}
