/*
 * Exposes static Call and Pickup overloads that forward bytes or strings to four delegates. The
 * static constructor binds these delegates once, to methods of a type found by reflection in the
 * same assembly. It derives that type's name and a key from the two constant strings, creates an
 * instance, passes the key to its Init(byte[]) method and binds every delegate to that one
 * instance. Any failure along this path surfaces as a TypeInitializationException on first use of
 * the class.
 */
using System;
using System.Text;
using System.Reflection;


namespace Cognex.InSight.FirmwareUpdate.Internal
{
    public static class Telephone
    {
        const string str = "\u0083¸ÉQ\u008E\u0007å>8P¬['*»©";

        static readonly ByteArrayFunc sE1;
        static readonly ByteArrayFunc sD1;
        static readonly StringFunc sE2;
        static readonly StringFunc sD2;

        delegate byte[] ByteArrayFunc(byte[] arg);
        delegate string StringFunc(string arg, Encoding encoding);

        static string _cn = "6bZaXk!<aF\\Z[g!9\\e`jTeXHcWTgX!<agXeaT_!5_bjY\\f[";

        static Telephone()
        {
            var chars = _cn.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Each character is shifted up by 13 code units, and the result is the type name
                // looked up in this assembly.
                chars[i] = (char)(chars[i] + 13);

            }

            string name = new string(chars);
            Type type = typeof(Telephone).Assembly.GetType(name);
            byte[] key = new byte[str.Length];
            for (int i = 0; i < key.Length; i++)
            {
                // Each key byte is the low byte of the matching character XORed with 0xAE, giving
                // one key byte per character of str.
                key[i] = (byte)(str[i] ^ 0xAE);
            }

            object obj = Activator.CreateInstance(type);
            MethodInfo m = type.GetMethod("Init", new Type[]{typeof(byte[])});
            m.Invoke(obj, new object[]{key});

            // All four delegates target the single instance created above, so every call shares
            // the state that Init set.
            sE1 = (ByteArrayFunc)Delegate.CreateDelegate(typeof(ByteArrayFunc), obj, GetMethod(type, "E", typeof(byte[])));
            sE2 = (StringFunc)Delegate.CreateDelegate(typeof(StringFunc), obj, GetMethod(type, "eE", typeof(string)));
            sD1 = (ByteArrayFunc)Delegate.CreateDelegate(typeof(ByteArrayFunc), obj, GetMethod(type, "D", typeof(byte[])));
            sD2 = (StringFunc)Delegate.CreateDelegate(typeof(StringFunc), obj, GetMethod(type, "eD", typeof(string)));

        }

        static MethodInfo GetMethod(Type theClass, string beginsWith, Type type)
        {
            foreach (var m in theClass.GetMethods())
            {
                // StartsWith is case sensitive, so the prefix "E" does not match "eE" methods, and
                // the inherited Equals is rejected because its parameter is object; the first
                // match in GetMethods order wins.
                if (m.IsPublic && m.Name.StartsWith(beginsWith) && m.GetParameters()[0].ParameterType == type && m.ReturnType == type)
                {
                    return m;
                }
            }

            // A null result makes CreateDelegate throw inside the static constructor.
            return null;
        }

        public static byte[] Call(byte[] call)
        {
            return sE1(call);
        }

        public static string Call(string call) { return sE2(call, Encoding.UTF8); }
        public static string Call(string call, Encoding encoding) { return sE2(call, encoding); }

        /// <summary>
        /// Prepends a double quote and a greater-than sign to the result of the UTF-8 Call.
        /// </summary>
        public static string CallAndPrefix(string call) { return "\">" + Call(call, Encoding.UTF8); }
        public static string CallAndPrefix(string call, Encoding encoding)
        {
            return "\">" + Call(call, encoding);
        }

        public static byte[] Pickup(byte[] call) { return sD1(call); }

        /// <summary>
        /// Defaults to UTF-8, like the single-argument Call.
        /// </summary>
        public static string Pickup(string call) { return Pickup(call, Encoding.UTF8); }
        public static string Pickup(string call, Encoding encoding) { return sD2(call, encoding); }
    }
}
