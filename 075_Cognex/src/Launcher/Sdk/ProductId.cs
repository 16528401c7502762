using System;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// A parser for product identification strings in the form of:
    /// 
    /// "F.S.M.R" or "*.S.M.R" or "*.S.*.R" or "*.S.*.*"
    /// where each field is "*" (wildcard) or a D8 matching Family, Series, Model, or Revision
    /// 
    /// Examples:
    ///     "11.130.20.113"
    ///     "11.*.20.*"
    ///     "*.130.*.*"
    /// 
    /// </summary>
    public class ProductId
    {
        /// <summary>
        /// The field value indicating that the field should match anything.
        /// </summary>
        public const byte Any = 0xFF;

        /// <summary>
        /// The list of product identification values: Family, Series, Model, Revision.
        /// </summary>
        byte[] mId;

        /// <summary>
        /// Constructs an instance by parsing the given string.  The string must contain 4 fields separated
        /// by dots, with each field being a decimal value or a '*' wildcard.
        /// </summary>
        /// <param name="id">a string in the form F.S.M.R where F, S, M, and R are integers or wildcards (*)</param>
        public ProductId(string id)
        {
            // A null id throws here. Input with fewer or more than three dots fails the count
            // check below.
            string[] ids = id.Split('.');

            if (ids.Length != 4)
                throw new ArgumentException();

            // A field outside 0..255 or not a number makes ToValue throw. A literal "255" is
            // stored the same as "*", so it prints back as "*".
            mId = new byte[] { ToValue(ids[0]), ToValue(ids[1]), ToValue(ids[2]), ToValue(ids[3]) };
        }

        /// <summary>
        /// Any field equal to 0xFF reads as a wildcard, so a value such as 0xFFFFFFFF parses to
        /// "*.*.*.*".
        /// </summary>
        public ProductId(uint id)
        {
            mId = BitConverter.GetBytes(id);
        }

        /// <summary>
        /// Constructs an instance by copying the values in the given array.  
        /// </summary>
        /// <param name="id">an array of 4 byte values for product Family, Series, Model, Revision</param>
        public ProductId(byte[] id)
        {
            if (id.Length != 4)
                throw new ArgumentException();

            // The array is copied so later changes to the caller's array do not alter this
            // instance.
            mId = new byte[4];
            id.CopyTo(mId, 0);
        }

        /// <summary>
        /// Parses a string in the "F.S.M.R" format into a value or throws an exception if the string
        /// is invalid.
        /// </summary>
        /// <param name="prodIdStr">a 4 field string as described for the constructor</param>
        /// <returns>A ProductId instance representing the given string or throws an exception</returns>
        public static ProductId Parse(string prodIdStr)
        {
            ProductId id;
            if (TryParse(prodIdStr, out id))
                return id;

            throw new FormatException();
        }

        /// <summary>
        /// Tries to convert a string in the "F.S.M.R" format into an equivalent ProductId instance.
        /// If the string is not parseable, the return value will be false; a dotted string that does
        /// not have exactly 4 fields throws an ArgumentException.
        /// </summary>
        /// <param name="prodIdStr">a string in the form F.S.M.R where F, S, M, and R are integers or wildcards (*) or an integer</param>
        /// <param name="id">the ProductId instance, valid only if this method returns true</param>
        /// <returns>True if the string was parseable, false if not</returns>
        public static bool TryParse(string prodIdStr, out ProductId id)
        {
            // initialize to something... object not optional.
            id = new ProductId(0u);

            // Comply with the error handling contract of the non-Try method.
            if (string.IsNullOrEmpty(prodIdStr))
                return false;

            // Dotted input is parsed as four fields. Anything else is tried as a packed uint in
            // the layout the uint constructor uses.
            if (prodIdStr.Contains("."))
            {
                // break this string onto 4 segments
                string[] ids = prodIdStr.Split('.');

                // if wrong count, just throw an exception
                if (ids.Length != 4)
                    throw new ArgumentException();

                // Parse into 4 bytes
                try
                {
                    // Any bad field, whether out of range or non-numeric, is caught below and
                    // reported as false rather than thrown.
                    id = new ProductId(new byte[] { ToValue(ids[0]), ToValue(ids[1]), ToValue(ids[2]), ToValue(ids[3]) });
                    return true;
                }
                catch (Exception)
                {
                    // it failed
                    return false;
                }
            }
            else
            {
                // Confirm if not a numeric.
                uint u32;
                // Negative numbers and numbers above uint.MaxValue fail here and return false.
                if (uint.TryParse(prodIdStr, out u32))
                {
                    id = new ProductId(u32);
                    return true;
                }
                else
                {
                    // neither id numeric nor 4 component? Not a ProductId!
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the equivalent string in F.S.M.R format of this instance
        /// </summary>
        /// <returns>The equivalent string of this instance</returns>
        public override string ToString()
        {
            // Wildcard fields print as "*", so ToString output parses back to an equal instance.
            return string.Format("{0}.{1}.{2}.{3}", ToChar(mId[0]), ToChar(mId[1]), ToChar(mId[2]), ToChar(mId[3]));
        }

        /// <summary>
        /// The F composite of this instance, guaranteed to be 0 to 255.
        /// </summary>
        public byte Family { get { return mId[0]; } }

        /// <summary>
        /// The S composite of this instance, guaranteed to be 0 to 255.
        /// </summary>
        public byte Series { get { return mId[1]; } }

        /// <summary>
        /// The M composite of this instance, guaranteed to be 0 to 255.
        /// </summary>
        public byte Model { get { return mId[2]; } }

        /// <summary>
        /// The R composite of this instance.
        /// </summary>
        public byte Revision { get { return mId[3]; } }

        /// <summary>
        /// Provides the LSB to MSB unsigned value of this instance.
        /// </summary>
        public uint All { get { return BitConverter.ToUInt32(mId, 0); } }

        /// <summary>
        /// True if the product identified by this instance is supported by the platform or device identified 
        /// by the given unsigned 32-bit identifier.
        /// </summary>
        /// <param name="deviceProductId">the runtime device's product identifier</param>
        /// <param name="anyRevision">If present and true, the revision field in this instance is ignored</param>
        /// <returns>True if this product identifier is supported by the runtime platform identifier</returns>
        public bool IsProductSupported(uint deviceProductId, bool anyRevision = false)
        {
            return this.IsProductSupported(new ProductId(deviceProductId), anyRevision);
        }

        /// <summary>
        /// True if the product identified by this instance is supported by the platform or device identified 
        /// by the given instance, or false.
        /// </summary>
        /// <param name="deviceProductId">the runtime device's product identifier</param>
        /// <param name="anyRevision">If present and true, the revision field in this instance is ignored</param>
        /// <returns>True if this product identifier is supported by the runtime platform identifier, false otherwise</returns>
        public bool IsProductSupported(ProductId deviceProductId, bool anyRevision = false)
        {
            // Wildcards are honored in every field of this instance.
            // Wildcards in the device id are compared as plain 255 values.
            if ((this.Family == deviceProductId.Family || this.Family == ProductId.Any) && (this.Series == deviceProductId.Series || this.Series == ProductId.Any))
                if (this.Model == deviceProductId.Model || this.Model == ProductId.Any)
                    if (anyRevision || this.Revision == deviceProductId.Revision || this.Revision == ProductId.Any)
                        return true;

            return false;
        }

        private static byte ToValue(string str)
        {
            if (str == "*")
                return Any;

            // Byte.Parse throws on empty text, spaces inside the number, signs outside 0..255, or
            // non-digits. Callers rely on that exception to reject input.
            return Byte.Parse(str);
        }

        private static string ToChar(byte b)
        {
            // 255 is always printed as "*", even if it was parsed from "255".
            if (b == Any)
                return "*";

            return b.ToString();
        }

        public override bool Equals(object obj)
        {
            var productId = obj as ProductId;
            // Equality compares all four bytes exactly, so a wildcard equals only another wildcard
            // and does not match a concrete value here.
            return productId != null && (productId.All == this.All);
        }

        public override int GetHashCode()
        {
            // NOTE: there is no good way to get a wider hash value such as ulong because the ProductId value is a uint
            // internally and the value is not associated with some other higher order value (such as platform) that could
            // easily form a 64 bit value.
            return (int)All;
        }
    }
}
