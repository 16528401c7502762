using System;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.IO
{
        /// <summary>
        /// Base for all I/O devices. Its Sf flags are separate from those of CogIODeviceList.
        /// </summary>
        [Serializable]
        public abstract class CogIODevice : CogSerializableChangedEventBase
        {
                private const long Sf0 = 1;

                /// <summary>
                /// The flags are powers of two so that they can be combined. SfNextSf is the first
                /// bit left for subclasses.
                /// </summary>
                public const long SfDeviceName = 1;
                public const long SfIsDeviceOpen = 2;
                protected const long SfNextSf = 4;

                private string _deviceName;

                /// <summary>
                /// Open I/O device.
                /// </summary>
                public abstract void Open();


                /// <summary>
                /// Close I/O device.
                /// </summary>
                public abstract void Close();

                /// <summary>
                /// Write data to the device.
                /// </summary>
                /// <param name="writeData">The instance of <see cref="CogIOOutputData"/> that
                ///                         contains the buffer containing the data</param>
                public abstract void Write(CogIOOutputData writeData);


                /// <summary>
                /// Check the device is open or not.
                /// </summary>
                public abstract bool IsDeviceOpen { get; }


                /// <summary>
                /// Boolean which reperesents whether device is enabled or not.
                /// </summary>
                public abstract bool Enabled { get; set; }


                /// <summary>
                /// The name is required and non-empty. The constructor raises no Changed event.
                /// </summary>
                protected CogIODevice(string name)
                {
                    if (name == null) { throw new ArgumentNullException("DeviceName"); }
                    if (name == "" || name.Length == 0) { throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkDeviceNameEmpty")); }
                    _deviceName = name;
                }
                /// <summary>
                /// The deserialization path does not run the name checks of the other constructor.
                /// </summary>
                protected CogIODevice(SerializationInfo info, StreamingContext ctxt)
                    : base(info, ctxt)
                { }

                /// <summary>
                /// Returns the device-name.
                /// </summary>
                public string DeviceName
                {
                    get
                    {
                        return _deviceName;
                    }
                    set
                    {
                        if (value == null) { throw new ArgumentNullException("DeviceName"); }
                        if (value.Length == 0) { throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkInvalidDeviceName")); }
                        // The comparison is culture-sensitive and case-aware. SfDeviceName is
                        // raised only when the value actually changes.
                        if (value.CompareTo(_deviceName) != 0)
                        {
                            _deviceName = value;
                            OnChanged(SfDeviceName);
                        }
                    }
                }
        }
}
