using System;
using System.Reflection;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Protocols;
using Xunit;

namespace Tests.EZBuilderView
{
    public class CcLinkTests
    {
        /// <summary>Without a sensor the station settings stay at model 1 with one station: 16 input bits, 2 bytes like the output bits.</summary>
        [Fact]
        public void InputBitLimitIsCountedInBytesLikeTheOutputBitLimit()
        {
            Type type = typeof(CcLink).GetNestedType("CcLinkSizeLimitations", BindingFlags.NonPublic);
            var limits = (ICcLinkSizeLimitation)Activator.CreateInstance(type, new EasyBuilderSystem());

            Assert.Equal(2, limits.MaxOutputBitBytes);
            Assert.Equal(2, limits.MaxInputBitBytes);
        }
    }
}
