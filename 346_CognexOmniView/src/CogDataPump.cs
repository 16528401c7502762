/*
 * Wraps a native data pump as a VisionPro tool that either sends one result per run (server mode)
 * or waits for one (client mode). Setting PumpName registers a handle through the native library,
 * using the current mode and queue size; Dispose unregisters it. InternalRun reads the fields
 * textMode, serverMode, tag, result and textResult, and sends or fills them. It raises change
 * flags so that the record builders can show the values. Values go over the pump either as a
 * 4-byte unsigned code or as UTF-16 text with a tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.OmniView
{
    /// <summary>
    /// The editor attribute ties the tool to its edit control, and the class is serializable so it
    /// can be saved with a tool group.
    /// </summary>
    [Editor(typeof(CogDataPumpEdit), typeof(Control))]
    [Serializable()]
    public class CogDataPump : CogToolBase
    {
        // private member variables
        [NonSerialized()]
        uint pumpHandle;            // handle of pump, returned by DataPumpRegister
        /// <summary>
        /// Name used to register with the native pump; null means no registration is made.
        /// </summary>
        string pumpName;             // pump name
        /// <summary>
        /// Chooses whether a run exchanges textResult as text or result as a numeric code.
        /// </summary>
        bool textMode;
        /// <summary>
        /// In server mode this is the value to send; in client mode it is overwritten by the
        /// received code.
        /// </summary>
        CogToolResultConstants result;
        string textResult;
        uint tag;
        /// <summary>
        /// Passed to DataPumpRegister as the queue size; changing it later has no effect until
        /// PumpName registers again.
        /// </summary>
        uint dataQSize = 8;
        /// <summary>
        /// Wait passed to DataPumpGetData in client mode, in whatever unit the native call expects.
        /// </summary>
        double timeOut = 1;
        /// <summary>
        /// True sends data (register mode 0) and false receives (mode 1); like dataQSize, it is
        /// read only at registration.
        /// </summary>
        bool serverMode = true;

        const long Sf0 = 0x00000020;
        /// <summary>
        /// Each change flag is a separate bit, so several can be ORed into one OnChanged call.
        /// </summary>
        public const long SfResult = 0x00000020;
        public const long SfTextResult = 0x00000040;
        public const long SfTag = 0x00000080;
        public const long SfUpdateStatus = 0x00000100;
        public const long SfPumpName = 0x00000200;
        public const long SfServerMode = 0x00000400;
        public const long SfTextMode = 0x00000800;
        public const long SfDataQSize = 0x00001000;
        public const long SfTimeOut = 0x00002000;
        public const long SfIsPumpReady = 0x00004000;
        protected const long SfNextSf = 0x00008000;	// unused

        /// <summary>
        /// Returns the handle that every other pump call needs; the class treats zero as not
        /// registered.
        /// </summary>
        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 DataPumpRegister(string name, uint mode, uint qSize);

        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool DataPumpIsReady(uint pumpHandle);

        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static extern void DataPumpUnregister(uint pumpHandle);

        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool DataPumpSetTypeMask(uint pumpHandle, uint mask);

        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static unsafe extern bool DataPumpGetTypeMask(uint pumpHandle, uint* mask);

        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Unicode, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static unsafe extern bool DataPumpPumpData(uint pumpHandle, byte* data, uint size, uint tag);

        /// <summary>
        /// This signature has no string or char parameters, so the Ansi setting changes nothing
        /// here.
        /// </summary>
        [DllImport("pumpInterface.dll",
         CharSet = CharSet.Ansi, ExactSpelling = false,
         PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
        private static unsafe extern bool DataPumpGetData(uint pumpHandle, double timeout, byte* data,
                                uint maxSize, uint* gotSize, uint* tag);
        #region public member variables

        /// <summary>
        /// Reports false without calling into the library when no handle exists.
        /// </summary>
        public bool IsPumpReady
        {
            get { return pumpHandle != 0 ? DataPumpIsReady(pumpHandle) : false; }
        }

        public string PumpName
        {
            get { return pumpName; }
            set
            {
                // Re-registers only when the name actually changes; assigning the same name still
                // raises the change flags.
                if (value != pumpName)
                {
                    // Drops the old registration first, so one object never holds two handles.
                    if (pumpHandle != 0)
                    {
                        DataPumpUnregister(pumpHandle);
                        pumpHandle = 0;
                    }

                    pumpName = value;

                    // Uses the mode and queue size held at this moment, which is why constructors
                    // set them before assigning PumpName.
                    uint mode = (uint)(serverMode ? 0 : 1);
                    pumpHandle = DataPumpRegister(pumpName, mode, dataQSize);
                }

                OnChanged(SfPumpName | SfIsPumpReady);

            }
        }

        public bool ServerMode
        {
            get { return serverMode; }
            set { serverMode = value; OnChanged(SfServerMode); }
        }
        public bool TextMode
        {
            get { return textMode; }
            set { textMode = value; OnChanged(SfTextMode); }
        }
        public uint DataQSize
        {
            get { return dataQSize; }
            set { dataQSize = value; OnChanged(SfDataQSize); }
        }

        public double TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; OnChanged(SfTimeOut); }
        }

        /// <summary>
        /// Alongside the tag flag, ORs in bit 1 in server mode or bit 2 in client mode.
        /// </summary>
        public uint Tag
        {
            get { return tag; }
            set
            {
                tag = value;
                OnChanged(serverMode ? (SfTag | 1) : (SfTag | 2));
            }
        }
        public CogToolResultConstants Result
        {
            get { return result; }
            set
            {
                result = value;
                OnChanged(serverMode ? (SfResult | 1) : (SfResult | 2));
            }
        }
        public string TextResult
        {
            get { return textResult; }
            set
            {
                textResult = value;
                OnChanged(serverMode ? (SfResult | 1) : (SfResult | 2));
            }
        }

        #endregion

        /// <summary>
        /// pumpName starts null, so any non-null n differs and registers at once; a null n leaves
        /// pumpHandle at zero and InternalRun reports an invalid handle.
        /// </summary>
        public CogDataPump(string n, bool smode, uint qSize)
        {
            pumpHandle = 0;

            serverMode = smode;
            dataQSize = qSize;

            PumpName = n;
        }

        /// <summary>
        /// Copies mode and queue size before assigning PumpName, so the copy registers its own
        /// handle under the same name.
        /// </summary>
        public CogDataPump(CogDataPump otherTool) : base(otherTool)
        {
            this.serverMode = otherTool.serverMode;
            this.dataQSize = otherTool.dataQSize;
            this.result = otherTool.result;
            this.textResult = otherTool.textResult;
            this.PumpName = otherTool.pumpName;
        }
        /// <summary>
        /// pumpHandle is not serialized; a handle is requested again here only when pumpName is
        /// non-null.
        /// </summary>
        private CogDataPump(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (pumpName != null)
            {
                uint mode = (uint)(serverMode ? 0 : 1);
                pumpHandle = DataPumpRegister(pumpName, mode, dataQSize);
            }
        }
        /// <summary>
        /// Calls Dispose from the finalizer; the override below unregisters the handle even when
        /// disposing is false.
        /// </summary>
        ~CogDataPump()
        {
            this.Dispose();
        }
        /// <summary>
        /// Sends the four bytes of the local copy of data in machine byte order; the native call's
        /// result is discarded.
        /// </summary>
        public unsafe void PumpData(uint tag, uint data)
        {
            DataPumpPumpData(pumpHandle, (byte*)&data, 4, tag);
        }
        public unsafe void PumpData(uint tag, byte *data, uint size)
        {
            // A null pointer sends nothing; size is passed through unchecked.
            if ((IntPtr)data == (IntPtr)0)
                return;

            DataPumpPumpData(pumpHandle, data, size, tag);
        }
        /// <summary>
        /// Sends the string as UTF-16 code units, so the byte count is twice the length: "OK" goes
        /// out as 4 bytes.
        /// </summary>
        public unsafe void PumpData(uint tag, string data)
        {
            if (data == null)
                return;

            uint sz = (uint)((uint)data.Length);

            // Null and empty strings send nothing, so a receiver never sees a zero-length message
            // from this method.
            if (sz == 0)
                return;

            char[] c = new char[sz];

            for (int i = 0; i < sz; ++i)
                c[i] = data[i];

            fixed (char* pC = &c[0])
            {
                DataPumpPumpData(pumpHandle, (byte*)pC, sz * 2, tag);
            }
        }

        /// <summary>
        /// Returns the native result, but copies into tag and data only when exactly 4 bytes
        /// arrived; a true result with another size leaves both unchanged.
        /// </summary>
        public unsafe bool GetData(double timeout, ref uint tag, ref uint data)
        {
            uint gotData;
            uint gotSize;
            uint gotTag;

            bool f = DataPumpGetData(pumpHandle, timeout, (byte*)(&gotData), 4, &gotSize, &gotTag);

            if (f && gotSize == 4)
            {
                tag = gotTag;
                data = gotData;
            }
            return (f);
        }
        public unsafe bool GetData(double timeout, ref uint tag, ref string data)
        {
            // The buffer holds 16384 chars, but only 16383 * 2 = 32766 bytes are offered to the
            // native call.
            uint szMax = 16383;
            char[] c = new char[szMax + 1];

            bool f = false;

            uint sz;
            uint numTag;

            fixed (char* p = &c[0])
            {
                f = DataPumpGetData(pumpHandle, timeout, (byte*)p, szMax * 2, &sz, &numTag);

                if (f)
                {
                    // Converts the byte count to chars by halving: 10 bytes give 5 chars, and an
                    // odd trailing byte is dropped.
                    data = new string(p, 0, (int)(sz / 2));
                }
            }
            // tag is updated only on success, so on timeout both ref arguments keep their old
            // values.
            if (f)
                tag = numTag;

            return (f);
        }

        /// <summary>
        /// Unregistering sits outside the disposing check so the finalizer path also releases the
        /// handle; zeroing it makes a second Dispose skip the call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                this.pumpName = null;
            }

            if (pumpHandle != 0)
            {
                DataPumpUnregister(pumpHandle);
                pumpHandle = 0;
            }
        }
        /// <summary>
        /// Adds nothing to the base serialization data.
        /// </summary>
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// Cloning goes through the copy constructor and so registers another handle.
        /// </summary>
        protected override object Clone()
        {
            return new CogDataPump(this);
        }
        /// <summary>
        /// Fails fast when registration did not produce a handle, without touching the pump.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            if (pumpHandle == 0)
            {
                message = "Invalid pump handle";
                return CogToolResultConstants.Error;
            }

            if (serverMode)
            {
                if (textMode)
                    PumpData(tag, textResult);
                else
                {
                    uint res = 0;

                    // Codes sent: Accept 0, Error 1, Reject 2, Warning 3, any other value 4.
                    switch (result)
                    {
                        case CogToolResultConstants.Error:
                            res = 1;
                            break;
                        case CogToolResultConstants.Accept:
                            res = 0;
                            break;
                        case CogToolResultConstants.Warning:
                            res = 3;
                            break;
                        case CogToolResultConstants.Reject:
                            res = 2;
                            break;
                        default:
                            res = 4;
                            break;
                    }

                    // Server mode returns Accept whatever the native send returned.
                    PumpData(tag, res);
                }

                OnChanged(SfUpdateStatus);
            }
            else
            {
                bool f = false;
                if (textMode)
                {
                    // Passing the fields by ref lets GetData write the received tag and text
                    // straight into the tool; on failure they stay as they were.
                    f = GetData(timeOut, ref tag, ref textResult);
                    if (f) OnChanged(SfUpdateStatus | SfTag | SfTextResult | 2);
                }
                else
                {
                    uint res = 0;
                    // Codes outside 0 to 4 fall to the default case and become Accept.
                    f = GetData(timeOut, ref tag, ref res);

                    if (f)
                    {
                        switch (res)
                        {
                            case 0:
                                result = CogToolResultConstants.Accept;
                                break;
                            case 1:
                                result = CogToolResultConstants.Accept;
                                break;
                            case 2:
                                result = CogToolResultConstants.Error;
                                break;
                            case 3:
                                result = CogToolResultConstants.Reject;
                                break;
                            case 4:
                                result = CogToolResultConstants.Warning;
                                break;
                            default:
                                result = CogToolResultConstants.Accept;
                                break;
                        }
                    }
                    // Unlike text mode, this notification is raised even when nothing arrived.
                    OnChanged(SfUpdateStatus | SfTag | SfResult | 2);
                }

                // Any false return from the receive, not only an expired wait, is reported as a
                // timeout error.
                if (!f)
                {
                    message = "Timeout";
                    return CogToolResultConstants.Error;
                }
            }

            return CogToolResultConstants.Accept;
        }
        /// <summary>
        /// Server mode marks values as inputs to send, while client mode marks them as input and
        /// result because a run overwrites them; the tag record is added in both modes.
        /// </summary>
        protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
        {
            if (serverMode)
            {
                if (textMode)
                    newRecord.SubRecords.Add(new CogRecord("Text result to pump", typeof(string), CogRecordUsageConstants.Input,
                       false, textResult, "Text result to pump"));
                else
                    newRecord.SubRecords.Add(new CogRecord("Result to pump", typeof(CogToolResultConstants), CogRecordUsageConstants.Input,
                       false, result, "Result to pump"));

                newRecord.SubRecords.Add(new CogRecord("tag", typeof(uint), CogRecordUsageConstants.Input,
                   false, tag, "tag"));
            }
            else
            {
                if (textMode)
                    newRecord.SubRecords.Add(new CogRecord("Text result got", typeof(string), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                       false, textResult, "Text result got"));
                else
                    newRecord.SubRecords.Add(new CogRecord("Result got", typeof(CogToolResultConstants), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                       false, result, "Result got"));

                newRecord.SubRecords.Add(new CogRecord("tag", typeof(uint), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                   false, tag, "tag"));
            }

        }
        /// <summary>
        /// Builds the same sub-records as the current record, so both views show the values held
        /// after the last run.
        /// </summary>
        protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (serverMode)
            {
                if (textMode)
                    newRecord.SubRecords.Add(new CogRecord("Text result to pump", typeof(string), CogRecordUsageConstants.Input,
                       false, textResult, "Text result to pump"));
                else
                    newRecord.SubRecords.Add(new CogRecord("Result to pump", typeof(CogToolResultConstants), CogRecordUsageConstants.Input,
                       false, result, "Result to pump"));

                newRecord.SubRecords.Add(new CogRecord("tag", typeof(uint), CogRecordUsageConstants.Input,
                   false, tag, "tag"));
            }
            else
            {
                if (textMode)
                    newRecord.SubRecords.Add(new CogRecord("Text result got", typeof(string), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                       false, textResult, "Text result got"));
                else
                    newRecord.SubRecords.Add(new CogRecord("Result got", typeof(CogToolResultConstants), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                       false, result, "Result got"));

                newRecord.SubRecords.Add(new CogRecord("tag", typeof(uint), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                   false, tag, "tag"));
            }
        }

    }
}
