using System;
using System.IO;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.DataMan;
using Xunit;

namespace Tests.VisionView
{
    // The station connects to a DataMan reader through the DataMan system manager (part 008) over the reader's DMCC
    // port (23) of the address it is given.
    public class DataManConnectTests
    {
        [Fact]
        public void AReaderThatDoesNotAnswerCannotBeConnected()
        {
            // Nothing listens on the loopback's DMCC port: the manager says it cannot connect to the reader's address.
            ITelvarenSystemManager manager = new TelvarenDataManSystemManager();
            var parameters = new TelvarenConnectionParameters("telvaren-dataman300://127.0.0.1", "admin", "");
            Assert.True(manager.CanConnect(parameters, typeof(ITelvarenSystem)));
            IOException e = Assert.Throws<IOException>(() => manager.Connect(parameters, typeof(ITelvarenSystem)));
            Assert.Contains("127.0.0.1", e.Message);
        }
    }
}
