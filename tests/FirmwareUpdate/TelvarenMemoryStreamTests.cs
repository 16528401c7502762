using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.FirmwareUpdate
{
    // Parts 066 and 075: the session stream's bulk write from memory (both copies are internal).
    public class TelvarenMemoryStreamTests
    {
        // Writes "ABCD" through the pointer overload into a new stream, then "EF" through the ordinary one.
        static byte[] WriteThroughPointer(string typeName)
        {
            var type = typeof(Cognex.Launcher.Sdk.CognexLanguage).Assembly.GetType(typeName, true);
            var stream = (MemoryStream)Activator.CreateInstance(type, true);
            IntPtr memory = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.Copy(new byte[] { 0x41, 0x42, 0x43, 0x44 }, 0, memory, 4);
                type.GetMethod("Write", new[] { typeof(IntPtr), typeof(int) }).Invoke(stream, new object[] { memory, 4 });
            }
            finally
            {
                Marshal.FreeHGlobal(memory);
            }
            stream.Write(new byte[] { 0x45, 0x46 }, 0, 2);
            return stream.ToArray();
        }

        // The firmware update's copy keeps the bytes written from memory.
        [Fact]
        public void FirmwareUpdateStreamKeepsBytesWrittenFromMemory()
        {
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 }, WriteThroughPointer("Cognex.Telvaren.Serialization.Implementation.TelvarenMemoryStream"));
        }

        // The launcher SDK's copy does the same.
        [Fact]
        public void LauncherStreamKeepsBytesWrittenFromMemory()
        {
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 }, WriteThroughPointer("Cognex.Launcher.Sdk.InSight.Internal.TelvarenMemoryStream"));
        }
    }
}
