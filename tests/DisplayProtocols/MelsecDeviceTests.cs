using Cognex.InSight.Controls.Display.Protocols;
using Xunit;

namespace Tests.DisplayProtocols
{
    public class MelsecDeviceTests
    {
        /// <summary>The display copy (part 332): a full address set again after the address was changed directly is parsed again.</summary>
        [Fact]
        public void SameFullAddressAfterAddressChangeIsTaken()
        {
            var device = new MelsecDevice();
            device.FullAddress = "D100";
            device.Address = "200";
            device.FullAddress = "D100";
            Assert.Equal("D100", device.FullAddress);
        }

        /// <summary>The display copy (part 332): a full address of just the type code, after a too large address, leaves a valid empty address.</summary>
        [Fact]
        public void CodeOnlyFullAddressIsValid()
        {
            var device = new MelsecDevice();
            device.FullAddress = "D99999";
            device.FullAddress = "D";
            Assert.True(device.ValidAddress);
        }
    }
}
