using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Runtime;

namespace Security
{
    internal partial class CryptoHelper
    {
        private static bool fipsChecked;
        private static bool fipsEnabled;
        private static byte[] stringData;
        private static uint[] md5Table;
        private static Assembly ownAssembly;
        internal static CompileMethodCallback compileCallback;
        internal static CompileMethodCallback hookCallback;
        internal static Hashtable contextTable;

        /// <summary>
        /// Per-step left-rotate amounts for MD5, four per round, picked by round * 4 + step % 4.
        /// </summary>
        private static readonly int[] Md5Shifts =
        {
            7, 12, 17, 22,
            5, 9, 14, 20,
            4, 11, 16, 23,
            6, 10, 15, 21
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CryptoHelper()
        {
            // The assembly captured here is the one whose public key token CheckAssemblyAndHalt
            // later compares.
            ownAssembly = typeof(CryptoHelper).Assembly;
            // These are MD5's 64 per-step additive constants, indexed by step in ComputeMd5. Any
            // change gives digests that no longer match MD5CryptoServiceProvider.
            md5Table = new uint[]
            {
                3614090360u, 3905402710u, 606105819u, 3250441966u, 4118548399u, 1200080426u, 2821735955u, 4249261313u,
                1770035416u, 2336552879u, 4294925233u, 2304563134u, 1804603682u, 4254626195u, 2792965006u, 1236535329u,
                4129170786u, 3225465664u, 643717713u, 3921069994u, 3593408605u, 38016083u, 3634488961u, 3889429448u,
                568446438u, 3275163606u, 4107603335u, 1163531501u, 2850285829u, 4243563512u, 1735328473u, 2368359562u,
                4294588738u, 2272392833u, 1839030562u, 4259657740u, 2763975236u, 1272893353u, 4139469664u, 3200236656u,
                681279174u, 3936430074u, 3572445317u, 76029189u, 3654602809u, 3873151461u, 530742520u, 3299628645u,
                4096336452u, 1126891415u, 2878612391u, 4237533241u, 1700485571u, 2399980690u, 4293915773u, 2240044497u,
                1873313359u, 4264355552u, 2734768916u, 1309151649u, 4149444226u, 3174756917u, 718787259u, 3951481745u
            };
            fipsChecked = false;
            fipsEnabled = false;
            stringData = new byte[0];
            hookCallback = null;
            compileCallback = null;
            contextTable = new Hashtable();
            try
            {
                // RSA keys go to the machine key store, so no loaded user profile is needed. Any
                // failure here is ignored so type initialization still succeeds.
                RSACryptoServiceProvider.UseMachineKeyStore = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Computes an MD5 digest without relying on the system provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ComputeMd5(byte[] data)
        {
            // Padding bits are chosen so that the data plus padding ends 64 bits short of a
            // 512-bit multiple. For 0 bytes this gives 448 bits, for a total of 64 bytes. For 55
            // bytes it gives 8 bits, for a total of 64.
            int padBits = (448 - data.Length * 8 % 512 + 512) % 512;
            // A result of 0 means the data already ends at 448 mod 512. At least the 0x80 marker
            // byte is still required, so a full extra block is added. For 56 bytes the total is 56
            // + 64 + 8 = 128.
            if (padBits == 0)
            {
                padBits = 512;
            }
            // The trailing 8 bytes hold the message length in bits. The total is always a multiple
            // of 64.
            uint totalLength = (uint)(data.Length + padBits / 8 + 8);
            ulong bitLength = (ulong)data.Length * 8ul;

            byte[] buffer = new byte[totalLength];
            Array.Copy(data, buffer, data.Length);
            // This is the single 1 bit that starts the padding. Its index is always inside the
            // buffer, because padding is at least one byte.
            buffer[data.Length] |= 0x80;
            // The bit length is stored little-endian. With k = 8 the low byte lands at totalLength
            // - 8, and with k = 1 the high byte lands at totalLength - 1.
            for (int k = 8; k > 0; k--)
            {
                buffer[totalLength - k] = (byte)(bitLength >> (8 - k) * 8 & 0xFFul);
            }

            // These are MD5's fixed starting state. They carry across blocks, so every block adds
            // into them.
            uint a0 = 1732584193u;
            uint b0 = 4023233417u;
            uint c0 = 2562383102u;
            uint d0 = 271733878u;
            uint[] words = new uint[16];
            uint blockCount = totalLength / 64u;

            for (uint block = 0; block < blockCount; block++)
            {
                uint offset = block << 6;
                for (int w = 0; w < 16; w++)
                {
                    uint pos = offset + (uint)(w * 4);
                    // Each 32-bit word is read little-endian, as MD5 requires.
                    words[w] = (uint)buffer[pos + 3] << 24 | (uint)buffer[pos + 2] << 16
                        | (uint)buffer[pos + 1] << 8 | buffer[pos];
                }

                // The working copies are mixed through 64 steps and then added back to the running
                // state once the block is done.
                uint a = a0;
                uint b = b0;
                uint c = c0;
                uint d = d0;

                for (int step = 0; step < 64; step++)
                {
                    int round = step / 16;
                    uint f;
                    int index;
                    switch (round)
                    {
                        case 0:
                            f = (b & c) | (~b & d);
                            index = step;
                            break;
                        case 1:
                            f = (b & d) | (c & ~d);
                            // Rounds 1 to 3 visit the 16 words in a permuted order. For step 16
                            // this gives (1 + 80) % 16 = 1.
                            index = (1 + 5 * step) % 16;
                            break;
                        case 2:
                            f = b ^ c ^ d;
                            index = (5 + 3 * step) % 16;
                            break;
                        default:
                            f = c ^ (b | ~d);
                            index = (7 * step) % 16;
                            break;
                    }

                    // The four registers rotate by one place each step. Only b receives the newly
                    // mixed value.
                    uint temp = d;
                    d = c;
                    c = b;
                    b = b + RotateLeft(a + f + words[index] + md5Table[step],
                        (ushort)Md5Shifts[round * 4 + step % 4]);
                    a = temp;
                }

                a0 += a;
                b0 += b;
                c0 += c;
                d0 += d;
            }

            byte[] digest = new byte[16];
            // BitConverter writes in the platform's byte order. The digest matches the MD5 byte
            // layout on little-endian machines.
            Array.Copy(BitConverter.GetBytes(a0), 0, digest, 0, 4);
            Array.Copy(BitConverter.GetBytes(b0), 0, digest, 4, 4);
            Array.Copy(BitConverter.GetBytes(c0), 0, digest, 8, 4);
            Array.Copy(BitConverter.GetBytes(d0), 0, digest, 12, 4);
            return digest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static uint RotateLeft(uint value, ushort count)
        {
            // Count is always between 4 and 23 here. A count of 0 would make the left part shift
            // by 32, which C# masks to 0.
            return value >> 32 - count | value << count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFipsEnabled()
        {
            // The FIPS setting is read once and then cached for the life of the process.
            if (!fipsChecked)
            {
                LoadFipsSetting();
                fipsChecked = true;
            }
            return fipsEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SymmetricAlgorithm CreateSymmetricAlgorithm()
        {
            SymmetricAlgorithm algorithm = null;
            // Under the FIPS policy, RijndaelManaged is not allowed, so the CAPI-backed AES
            // provider is used instead.
            if (IsFipsEnabled())
            {
                algorithm = new AesCryptoServiceProvider();
            }
            else
            {
                try
                {
                    algorithm = new RijndaelManaged();
                }
                catch
                {
                    // If RijndaelManaged cannot be constructed, the AES provider is loaded by name
                    // from System.Core instead.
                    algorithm = (SymmetricAlgorithm)Activator.CreateInstance(
                        "System.Core, Version=3.5.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089",
                        "System.Security.Cryptography.AesCryptoServiceProvider").Unwrap();
                }
            }
            return algorithm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadFipsSetting()
        {
            try
            {
                // If the setting cannot be read, the exception is swallowed and fipsEnabled stays
                // false.
                fipsEnabled = CryptoConfig.AllowOnlyFipsAlgorithms;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ComputeHash2(byte[] data)
        {
            // MD5CryptoServiceProvider throws when only FIPS algorithms are allowed. The managed
            // ComputeMd5 then produces the same 16 bytes.
            if (!IsFipsEnabled())
            {
                return new MD5CryptoServiceProvider().ComputeHash(data);
            }
            return ComputeMd5(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [TypeListAttribute(typeof(TypeListAttribute.ValueHolder<object>[]))]
        internal static string DecodeBase64Unicode(string encoded)
        {
            byte[] bytes = Convert.FromBase64String(encoded);
            return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyLocation(object assembly)
        {
            try
            {
                // Location may be empty, for example for assemblies loaded from bytes. When it is,
                // the CodeBase and then reflection are tried in turn.
                if (File.Exists(((Assembly)assembly).Location))
                {
                    return ((Assembly)assembly).Location;
                }
            }
            catch
            {
            }
            try
            {
                // Only the scheme prefix is stripped, so the path keeps its forward slashes.
                // File.Exists accepts those.
                if (File.Exists(((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "")))
                {
                    return ((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "");
                }
            }
            catch
            {
            }
            try
            {
                if (File.Exists(assembly.GetType().GetProperty("Location").GetValue(assembly, new object[0]).ToString()))
                {
                    return assembly.GetType().GetProperty("Location").GetValue(assembly, new object[0]).ToString();
                }
            }
            catch
            {
            }
            // An empty string means no lookup produced an existing file.
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetPlaceholderBytes05()
        {
            return new byte[] { 1, 2 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetPlaceholderBytes06()
        {
            return new byte[] { 1, 2 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetPlaceholderBytes07()
        {
            return new byte[] { 1, 2 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetPlaceholderBytes08()
        {
            return new byte[] { 1, 2 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoHelper()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceStream(object assembly, object name)
        {
            return ((Assembly)assembly).GetManifestResourceStream((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderStream(object reader)
        {
            return ((BinaryReader)reader).BaseStream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object stream, long position)
        {
            ((Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream)
        {
            return ((Stream)stream).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBytes2(object reader, int count)
        {
            return ((BinaryReader)reader).ReadBytes(count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader)
        {
            ((BinaryReader)reader).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReverseArray(object array)
        {
            Array.Reverse((Array)array);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object assembly)
        {
            return ((Assembly)assembly).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicKeyToken2(object assemblyName)
        {
            return ((AssemblyName)assemblyName).GetPublicKeyToken();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateCipher()
        {
            // CreateSymmetricAlgorithm makes the choice between AES providers, based on the FIPS
            // setting.
            return CreateSymmetricAlgorithm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object algorithm, CipherMode mode)
        {
            ((SymmetricAlgorithm)algorithm).Mode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDecryptor2(object algorithm, object key, object iv)
        {
            return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCipher(object cryptoStream)
        {
            ((CryptoStream)cryptoStream).FlushFinalBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object memoryStream)
        {
            // ToArray still works after the MemoryStream is closed.
            return ((MemoryStream)memoryStream).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt32(object buffer, int offset)
        {
            return BitConverter.ToInt32((byte[])buffer, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeString(object encoding, object buffer, int index, int count)
        {
            return ((Encoding)encoding).GetString((byte[])buffer, index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal partial class TypeListAttribute : Attribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [TypeListAttribute(typeof(TypeListAttribute.ValueHolder<object>[]))]
            public TypeListAttribute(object types)
            {
                RuntimeInitializer.Initialize();
                RegisterAttribute(this);
            }

            internal class ValueHolder<T>
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public ValueHolder()
                {
                    RuntimeInitializer.Initialize();
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static bool IsTrue()
                {
                    return true;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static bool IsFalse()
                {
                    return false;
                }
            }
        }

        internal partial class TextEncryptor
        {
            private static readonly byte[] EncryptionKey = new byte[32];

            [MethodImpl(MethodImplOptions.NoInlining)]
            [TypeListAttribute(typeof(TypeListAttribute.ValueHolder<object>[]))]
            internal static void CheckAssemblyAndHalt()
            {
                // The public key token is Base64-encoded and encrypted, with one configured string
                // as the IV source. The result must equal a second configured string. An unsigned
                // assembly has a null token, so ToBase64 throws instead of returning.
                if (NotEqualStrings(
                        EncryptText(ToBase64(GetPublicKeyTokenOf(ToAssemblyName(CryptoHelper.ownAssembly))), LoadConfigStringAt(1788)),
                        LoadConfigStringAt(1794)))
                {
                    // On a mismatch this method never returns. Each CheckLoop re-enters this
                    // check, so the call nesting keeps growing.
                    while (true)
                    {
                        CheckLoop();
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [TypeListAttribute(typeof(TypeListAttribute.ValueHolder<object>[]))]
            internal static string EncryptString(string text, string ivSource)
            {
                byte[] plainBytes = (byte[])GetUnicodeBytes(GetUnicodeEncoder(), text);
                // The MD5 of the Unicode IV source is always 16 bytes, which matches the AES block
                // size required for the IV.
                byte[] iv = (byte[])ComputeHashOf(Encoding.Unicode.GetBytes(ivSource));
                MemoryStream output = new MemoryStream();
                SymmetricAlgorithm algorithm = CryptoHelper.CreateSymmetricAlgorithm();
                // The 32-byte key selects AES-256.
                SetKey(algorithm, EncryptionKey);
                SetIV(algorithm, iv);
                CryptoStream cryptoStream = new CryptoStream(output, (ICryptoTransform)CreateEncryptor2(algorithm), CryptoStreamMode.Write);
                WriteToStream(cryptoStream, plainBytes, 0, plainBytes.Length);
                // Closing the CryptoStream flushes the final padded block and also closes the
                // MemoryStream behind it. ToArray is still valid afterwards.
                CloseStreamObject(cryptoStream);
                return Convert.ToBase64String((byte[])ToByteArrayOf(output));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TextEncryptor()
            {
                InitializeMarker();
                RegisterInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToAssemblyName(object assembly)
            {
                return ((Assembly)assembly).GetName();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPublicKeyTokenOf(object assemblyName)
            {
                return ((AssemblyName)assemblyName).GetPublicKeyToken();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToBase64(object bytes)
            {
                return Convert.ToBase64String((byte[])bytes);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object LoadConfigStringAt(int index)
            {
                return CryptoHelper.LoadConfigString(index);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object EncryptText(object text, object ivSource)
            {
                return EncryptString((string)text, (string)ivSource);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool NotEqualStrings(object first, object second)
            {
                // This is an ordinal string comparison. Two nulls compare equal.
                return (string)first != (string)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CheckLoop()
            {
                // This calls back into CheckAssemblyAndHalt, so the two methods recurse while the
                // check keeps failing.
                CheckAssemblyAndHalt();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetUnicodeEncoder()
            {
                return Encoding.Unicode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetUnicodeBytes(object encoding, object text)
            {
                return ((Encoding)encoding).GetBytes((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ComputeHashOf(object data)
            {
                return CryptoHelper.ComputeHash2((byte[])data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetKey(object algorithm, object key)
            {
                ((SymmetricAlgorithm)algorithm).Key = (byte[])key;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIV(object algorithm, object iv)
            {
                ((SymmetricAlgorithm)algorithm).IV = (byte[])iv;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateEncryptor2(object algorithm)
            {
                return ((SymmetricAlgorithm)algorithm).CreateEncryptor();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteToStream(object stream, object buffer, int offset, int count)
            {
                ((Stream)stream).Write((byte[])buffer, offset, count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CloseStreamObject(object stream)
            {
                ((Stream)stream).Close();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToByteArrayOf(object memoryStream)
            {
                return ((MemoryStream)memoryStream).ToArray();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeMarker()
            {
                RuntimeInitializer.Initialize();
            }
        }

        internal struct EncodedKey
        {
            internal bool IsLoaded;
            internal byte[] Data;
        }

        /// <summary>
        /// Stdcall signature for a native callback. The flags value is marshalled as an unsigned
        /// 32-bit integer, and the code size is passed by reference so the callee can update it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate uint CompileMethodCallback(
            IntPtr classthis,
            IntPtr comp,
            IntPtr info,
            [MarshalAs(UnmanagedType.U4)] uint flags,
            IntPtr nativeEntry,
            ref uint nativeSizeOfCode);
    }
}
