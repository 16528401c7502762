/*
 * Stores and checks an emulator unlock key that is tied to the serial number of the system volume.
 * A reference id and a key code live in static fields, loaded from HKLM by the static constructor
 * and by LoadFromRegistry; when that pair fails validation, a new reference is built from the
 * volume serial plus random noise. SetKey checks a typed hex key against the current reference and
 * records it, after which SaveToRegistry hands the pair to InSightAdminHelper. Validation first
 * compares masked bits of the id with the volume serial, then matches the code against MakeCode
 * for levels 0 to 3. A small extension also maps a sensor to its explorer icon.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Globalization;
using Microsoft.Win32;
using Cognex.InSight.Net;

namespace Cognex.Explorer
{
    public static class SolmetorHostSensorExtensions
    {
        public static ExplorerIcons GetIcon(this SolmetorHostSensor sensor, bool viewShowing)
        {
            Cognex.InSight.Sensor.SolmetorSensorIconType iconType = Cognex.InSight.Sensor.SolmetorSensorIconTable.GetIconType(sensor, true);
            return ExplorerIconProvider.GetIcon(iconType, viewShowing);
        }
    }

    public class SecurityKey
    {
        private const string RegistryInSight  = "SOFTWARE\\Cognex\\In-Sight";
        private const string RegistryValueId  = "Id";
        private const string RegistryValueCode = "Code";
        /// <summary>
        /// Sentinel for a failed check; valid results are 0 or greater, so callers test with &gt;
        /// this value or &gt;= 0.
        /// </summary>
        private const int    KeyCodeCombinationNotValid = -1;

        /// <summary>
        /// Static, so the id and code are shared by every SecurityKey instance; each instance
        /// constructor and LoadFromRegistry call overwrites them for all of them.
        /// </summary>
        private static int mEmulatorId;
        private static int mEmulatorCode;
        /// <summary>
        /// Last validation result: -1 for invalid, a level 0 to 3 from the numeric check, or 1 from
        /// the string check; it starts invalid, so SaveToRegistry returns false until a key has
        /// validated.
        /// </summary>
        private int mUnlockFlags = KeyCodeCombinationNotValid;

        /// <summary>
        /// Used only to read the volume serial number; the two name buffers are filled but not
        /// read.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern long GetVolumeInformation(
        string PathName,
        StringBuilder VolumeNameBuffer,
        UInt32 VolumeNameSize,
        ref UInt32 VolumeSerialNumber,
        ref UInt32 MaximumComponentLength,
        ref UInt32 FileSystemFlags,
        StringBuilder FileSystemNameBuffer,
        UInt32 FileSystemNameSize);

        /// <summary>
        /// A missing registry key leaves both values zero, which ValidateCode always rejects.
        /// </summary>
        static SecurityKey()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryInSight, false);
            if (key == null)
            {
                mEmulatorId = 0;
                mEmulatorCode = 0;
            }
            else
            {
                mEmulatorId = (int)key.GetValue(RegistryValueId, 0);
                mEmulatorCode = (int)key.GetValue(RegistryValueCode, 0);
            }
        }

        /// <summary>
        /// Reading EmulatorLicensed also refreshes mUnlockFlags; if the stored pair fails, the
        /// shared id is replaced by a newly generated reference.
        /// </summary>
        public SecurityKey()
        {
            if (!EmulatorLicensed)
            {
                mEmulatorId = GetComputerId();
            }
        }

        /// <summary>
        /// Repeats the static constructor's read so later registry changes are picked up, then
        /// regenerates the reference if unlicensed; returns this for chaining.
        /// </summary>
        public SecurityKey LoadFromRegistry()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryInSight, false);
            if (key == null)
            {
                mEmulatorId = 0;
                mEmulatorCode = 0;
            }
            else
            {
                mEmulatorId = (int)key.GetValue(RegistryValueId, 0);
                mEmulatorCode = (int)key.GetValue(RegistryValueCode, 0);
            }

            if (!EmulatorLicensed)
            {
                mEmulatorId = GetComputerId();
            }

            return this;
        }

        public bool SaveToRegistry(out Exception exception)
        {
            exception = null;
            // Requires that SetKey or EmulatorLicensed has already produced a non-negative result.
            if (mUnlockFlags <= KeyCodeCombinationNotValid)
            {
                return false;
            }

            bool passed = false;

            // Most failures just yield false; only a missing admin utility is passed back through
            // exception.
            try
            {

                InSightAdminHelper.SaveSecurityKey(mEmulatorId, mEmulatorCode);
                passed = true;
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            catch (InSightAdminHelper.AdminUtilityNotFoundException ex)
            {
                exception = ex;
            }

            return passed;
        }

        /// <summary>True when the key unlocks the emulator for this computer's reference (the check SetKey makes).</summary>
        public bool IsValidKey(string key)
        {
            return ValidateSecurityKey(mEmulatorId, key) > KeyCodeCombinationNotValid;
        }

        public bool IsValidCombination()
        {
            return mUnlockFlags > KeyCodeCombinationNotValid;
        }

        public bool EmulatorLicensed
        {
            get
            {
                // The full check runs on each read, so this getter also overwrites mUnlockFlags
                // and reads the volume serial again.
                mUnlockFlags = ValidateCode(mEmulatorId, mEmulatorCode);
                return mUnlockFlags > KeyCodeCombinationNotValid;
            }
        }

        public int Reference
        {
            get { return mEmulatorId; }
        }

        public string Key
        {
            // Eight lowercase hex digits, the same form SetKey parses back.
            get { return String.Format(CultureInfo.InvariantCulture, "{0:x8}", mEmulatorCode); }
        }

        public SecurityKey SetKey(string key)
        {

            return SetKey(mEmulatorId, key);
        }

        /// <summary>
        /// The id and code change only when the key validates; on failure only mUnlockFlags
        /// changes, to -1.
        /// </summary>
        private SecurityKey SetKey(int reference, string key)
        {
            mUnlockFlags = ValidateSecurityKey(reference, key);
            if (mUnlockFlags > KeyCodeCombinationNotValid)
            {
                try
                {
                    // Same parse that ValidateSecurityKey already passed; if it throws anyway, the
                    // code stays as it was while the id is still set below.
                    int k = int.Parse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    mEmulatorCode = k;
                }
                catch (ArgumentNullException)
                {
                }
                catch (FormatException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (OverflowException)
                {
                }

                mEmulatorId = reference;
            }
            return this;
        }

        private int ValidateSecurityKey(int reference, string key)
        {
            // A null key returns -1 without a check, and any exception from the string check
            // leaves the result at -1.
            int unlockFlags = KeyCodeCombinationNotValid;
            if (key != null)
            {
                try
                {
                    unlockFlags = ValidateCode(reference, key);
                }
                catch (Exception)
                {
                    // ignore invalid key errors
                }
            }
            return unlockFlags;
        }

        /// <summary>
        /// Builds the expected code for one level: each byte of id is added to the matching byte of
        /// mask[level], dropping carries between bytes, and the reassembled word is XORed with the
        /// mask at index 3 - level. Levels outside 0 to 3 are clamped to that range.
        /// </summary>
        private static int MakeCode(int id, int level)
        {
            uint[] mask = sEmulatorRandMask;
            level = Math.Max(0, Math.Min(3, level));
            uint m = mask[level];
            byte b;
            byte c0 = (byte)(((id >> 0) & 0xff) + ((b = (byte)((m >> 0) & 0xff)) & 0xff));
            byte c1 = (byte)(((id >> 8) & 0xff) + ((b = (byte)((m >> 8) & 0xff)) & 0xff));
            byte c2 = (byte)(((id >> 16) & 0xff) + ((b = (byte)((m >> 16) & 0xff)) & 0xff));
            byte c3 = (byte)(((id >> 24) & 0xff) + ((b = (byte)((m >> 24) & 0xff)) & 0xff));
            uint n1 = (uint)(((c3 << 24) & 0xff000000) + ((c2 << 16) & 0x00ff0000) + ((c1 << 8) & 0x0000ff00) + ((c0 << 0) & 0x000000ff));
            uint n2 = n1 ^ mask[3 - level]; /* encode... */
            int code = (int)n2;
            return code;
        }

        private static int ValidateCode(int id, int code)
        {
            uint[] mask = sEmulatorRandMask;

            if (id == 0 || code == 0)
            {
                return KeyCodeCombinationNotValid;
            }

            // verify that the id matches the system volume
            const uint streamMask = (1U << 7) | (1U << 24);
            const uint streamNo = streamMask;
            uint idStream, volumeStream;
            // Bit 7 of id becomes bit 0 and bit 24 becomes bit 1, so an id with both bits set, as
            // GetComputerId builds, selects mask[3].
            int shift = (id >> 7 & 1) | (id >> 23 & 2);
            volumeStream = (uint)GetVolumeSerialNumber();
            volumeStream &= mask[shift] & ~streamNo; /* serial number must be valid */
            // Bit 31 is forced on in both values, so the sign bit of a generated negative id never
            // decides the match.
            volumeStream |= 0x80000000;
            idStream = (uint)id & (mask[shift] & ~streamNo);
            idStream |= 0x80000000;
            if (idStream != volumeStream)
            {
                return KeyCodeCombinationNotValid;
            }

            // Compare codes across all levels. When a match is found,
            // return the corresponding which identifies the emulator unlock type
            for (int i = 0; i <= 3; ++i)
            {
                if (MakeCode(id, i) == code)
                {
                    return i;
                }
            }
            return KeyCodeCombinationNotValid;
        }

        private static int ValidateCode(int id, string code)
        {
            // Any valid level collapses to 1; a parse failure, including more than eight hex
            // digits (overflow), leaves -1.
            int unlockFlags = KeyCodeCombinationNotValid; // emulator unlock flags
            try
            {
                int k = int.Parse(code, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (ValidateCode(id, k) >= 0)
                {
                    unlockFlags = 1;
                }
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (OverflowException)
            {
            }
            return unlockFlags;
        }

        private static int GetVolumeSerialNumber()
        {
            UInt32 serialNum, maxCmpLen, flags;
            StringBuilder volumeBuf, nameBuf;

            // If the Win32 call fills nothing, serialNum keeps this initial 0.
            serialNum = 0;
            maxCmpLen = 0;
            flags = 0;

            volumeBuf = new StringBuilder(256);

            nameBuf = new StringBuilder(256);

            string windir = System.Environment.SystemDirectory;
            // For example C:\Windows\system32 gives C:\, the root path form GetVolumeInformation
            // takes.
            string volName = Directory.GetDirectoryRoot(windir);

            long info = GetVolumeInformation
                          (
                          volName,
                          volumeBuf,
                          (uint)volumeBuf.Capacity,
                          ref serialNum,
                          ref maxCmpLen,
                          ref flags,
                          nameBuf,
                          (uint)nameBuf.Capacity
                          );

            int serialNumber = (int)serialNum;
            return serialNumber;
        }

        private static int GetComputerId()
        {
            const int bit1 = 7;
            const int bit2 = 24;
            uint[] mask = sEmulatorRandMask;

            // Seeded with the current millisecond only, so there are at most 1000 distinct seeds.
            Random random = new Random(DateTime.Now.Millisecond);

            // take the current time and date to create a random
            // number, and mask it with the combination bits
            uint combinationMask = (1U << bit1) | (1U << bit2);
            uint random1 = (uint)((random.Next()*random.Next())&(uint)combinationMask);

            // workout the mask to use to extract a bit from the random number
            int streamsel = ((int)combinationMask >> bit1 & 1) | ((int)combinationMask >> (bit2 - 1) & 2);

            // Keeps the serial bits under mask[3]; noise fills the remaining bits, which
            // ValidateCode ignores.
            int volumeSerial = GetVolumeSerialNumber() & (int)mask[streamsel];

            int noise = (random.Next()*random.Next()) & (int)~mask[streamsel];

            // mangle the combination flags back into the random number
            // so that only one lock combination is valid
            random1 = (uint)((volumeSerial | noise) & ~combinationMask | combinationMask);

            // Setting bit 31 also makes the id nonzero, which ValidateCode requires before it
            // compares anything.
            int computerId = (int)random1 | System.Int32.MinValue;  // ensure that the result is negative

            return computerId;
        }

        /// <summary>
        /// Indexed by level in MakeCode, which pairs index i with 3 - i, and by the bit selector in
        /// ValidateCode and GetComputerId.
        /// </summary>
        private static readonly uint[] sEmulatorRandMask = { 0x11111111u, 0x22222222u, 0x33333333u, 0x44444444u };
    }
}
