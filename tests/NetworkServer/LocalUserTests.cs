using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Cognex.NetworkServer.ServiceBase.Internal.Models;
using Xunit;

namespace Tests.NetworkServer
{
    public class LocalUserTests
    {
        [Fact]
        public void AUserReadWithoutPermissionsHasNoUserLevel()
        {
            const string xml = "<LocalUser xmlns=\"http://schemas.datacontract.org/2004/07/Cognex.NetworkServer.ServiceBase.Internal.Models\"><Login>operator</Login></LocalUser>";
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                var user = (LocalUser)new DataContractSerializer(typeof(LocalUser)).ReadObject(reader);
                Assert.Equal(string.Empty, user.UserLevelRef);
            }
        }
    }
}
