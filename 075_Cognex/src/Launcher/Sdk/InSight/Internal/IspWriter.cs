using System;
using System.IO;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// IspWriter was created to mimic the inheritance structure of
    /// the .Net Framework's BinaryWriter, but with an additional operation:
    /// strings are output as byte arrays of length len with a specified encoding.
    /// This makes for convenient point-and-click serialization into ISP
    /// network packets that conform to a C++-string standard.
    ///</summary>

    [Serializable]
    internal sealed partial class IspWriter : BinaryWriter, IDisposable
    {
        //write an array of ints to the stream
        internal void Write(int[] array, Boolean sendBytes)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                if (sendBytes) Write((byte)array[i]);
                else Write(array[i]);
            }
        }

        //write an array of bools to the stream
        internal void Write(Boolean[] array, Boolean sendBytes)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                if (sendBytes) Write(array[i] == true ? (byte)1 : (byte)0);
                else Write(array[i] == true ? 1 : 0);
            }
        }

        // convenience call to write out a blank IP address, used commonly 
        internal void WriteIP(String ip)
        {
            if (ip.Length == 0 || ip.Equals("..."))
                Write("0.0.0.0", 16);
            else
                Write(ip, 16);
        }
    }
}
