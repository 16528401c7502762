using System;
using System.Reflection;
using Cognex.Rbbt.Interop;
using MivaNix.ImageProcessing;
using Xunit;

namespace Tests.ImageProcessing
{
    // Part 162: a Sobel edge result equals only another result over the same native address; an object of another
    // type with the same hash, or a result over another address, is unequal.
    public class SobelEdgeResultTests
    {
        [Fact]
        public void OnlyAResultOverTheSameAddressIsEqual()
        {
            var result = Create(0x1234);

            Assert.True(result.Equals(Create(0x1234)));
            Assert.True(result == Create(0x1234));
            Assert.False(result.Equals(Create(0x5678)));
            Assert.False(result.Equals(result.GetHashCode()));
        }

        // The library makes results from native handles (its constructor is internal); a handle whose shared pointer
        // is zero is invalid, so it is never released to the native library.
        private static SobelEdgeResult Create(long address)
        {
            var handle = new InteropHandle(new InstanceData(IntPtr.Zero, new IntPtr(address), IntPtr.Zero));
            return (SobelEdgeResult)Activator.CreateInstance(typeof(SobelEdgeResult), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { handle }, null);
        }
    }
}
