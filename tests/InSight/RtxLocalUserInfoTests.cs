using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Cognex.Utilities.Sdk.API.Rtx;
using Xunit;

namespace Tests.InSight
{
    // Part 085's RtxLocalUserInfo: a user read without permissions.
    public class RtxLocalUserInfoTests
    {
        [Fact]
        public void AUserReadWithoutPermissionsHasNoAccess()
        {
            const string xml = "<User xmlns=\"http://schemas.datacontract.org/2004/07/Cognex.Utilities.Sdk.API.Rtx\"><name>operator</name></User>";
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                var user = (RtxLocalUserInfo)new DataContractSerializer(typeof(RtxLocalUserInfo)).ReadObject(reader);
                Assert.Equal((int)Cognex.Utilities.Sdk.InSightController.InSightController.UserClass.None, user.AsUser().AccessLevel);
            }
        }
    }
}
