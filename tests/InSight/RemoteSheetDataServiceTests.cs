using System;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.Remote;
using Xunit;

namespace Tests.InSight
{
    /// <summary>040's remote sheet data service: storing a sheet on the controller.</summary>
    public class RemoteSheetDataServiceTests
    {
        /// <summary>A controller that is not connected: there is no default connection.</summary>
        private class NoConnection : IRemoteConnectionService
        {
            public string SocketUrl => null;
            public string DefaultIPAddress => null;
            public string FtpRootUrl => null;
            public string HttpsRootUrl => null;
            public string HttpRootUrl => null;
            public string RootSocketUrl => null;
            public IRemoteConnection GetSocket(string address, bool relativePath = false) => null;
            public IRemoteConnection GetDefaultConnection() => null;
        }

        [Fact]
        public void StoringASheetThatCannotBeSentTellsTheCaller()
        {
            var service = new RemoteSheetDataService(new NoConnection());
            Assert.ThrowsAny<Exception>(() => service.SetEncryptedSheetData(1, "Sheet1", "key", "data"));
        }
    }
}
