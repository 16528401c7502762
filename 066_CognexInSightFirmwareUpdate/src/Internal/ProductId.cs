using System;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Used to check if the loaded firmware is compatible.
    /// </summary>
    [CLSCompliant(false)]
    public class ProductId
    {
        /// <summary>
        /// Type id of this version.
        /// </summary>
        public const byte Any = 255;

        /// <summary>
        /// The product Id bytes.
        /// </summary>
        private byte[] mId;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Product Id expressed as a W.X.Y.Z string.</param>
        public ProductId(string id)
        {
            var quad = id.Split('.');
            if (quad.Length != 4)
            {
                throw new ArgumentException();
            }

            mId = new[] { ToValue(quad[3]), ToValue(quad[2]), ToValue(quad[1]), ToValue(quad[0]) };
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Product id expressed as a hex number.</param>
        public ProductId(uint id)
        {
            // BitConverter uses the machine's byte order. On little-endian hardware the low byte
            // becomes Family, so 0x01020304 gives Family 4, Series 3, Model 2 and Revision 1. All
            // returns the same uint.
            mId = BitConverter.GetBytes(id);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The four id bytes, array length must be 4.</param>
        public ProductId(byte[] id)
        {
            if (id.Length != 4)
            {
                throw new ArgumentException();
            }

            // The bytes are copied, so later changes to the caller's array do not alter this id.
            mId = new byte[4];
            id.CopyTo(mId, 0);
        }

        /// <summary>
        /// Creates a new ProductId from a string produced from ToString().
        /// </summary>
        /// <param name="prodIdStr">A string produced from ToString().</param>
        public static ProductId Parse(string prodIdStr)
        {
            ProductId id;
            if (TryParse(prodIdStr, out id))
            {
                return id;
            }
            throw new FormatException();
        }

        /// <summary>
        /// Creates a new ProductId from a string produced from ToString().
        /// </summary>
        /// <param name="prodIdStr">A string produced from ToString().</param>
        /// <param name="id">The newly created ProductId.</param>
        public static bool TryParse(string prodIdStr, out ProductId id)
        {
            // The out value is set before any return, so it is never null, even when false is
            // returned.
            id = new ProductId(0);
            if (string.IsNullOrEmpty(prodIdStr))
            {
                return false;
            }

            if (prodIdStr.Contains("."))
            {
                // Parse W.X.Y.Z in the order written by ToString(), so the last segment is Family.
                var quads = prodIdStr.Split('.');
                // A dotted string with other than four segments returns false.
                if (quads.Length != 4)
                {
                    return false;
                }

                // Segments are passed in reverse text order here, so Family is the last segment.
                // Non-numeric or over-255 segments make byte.Parse throw, which is reported as
                // false.
                try
                {
                    id = new ProductId(new[] { ToValue(quads[3]), ToValue(quads[2]), ToValue(quads[1]), ToValue(quads[0]) });
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // See if full uint was passed in without the dot seperators.
            uint id32;
            // Digits with no dots are taken as the whole uint and split as in the uint
            // constructor.
            if (uint.TryParse(prodIdStr, out id32))
            {
                id = new ProductId(id32);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Produces a string with the pattern "W.X.Y.Z" where W, X, Y, and Z are single bytes.
        /// </summary>
        /// <returns>A String in W.X.Y.Z</returns>
        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", ToChar(mId[3]), ToChar(mId[2]), ToChar(mId[1]), ToChar(mId[0]));
        }

        /// <summary>
        /// A type or category of a device. Ex: VS-420
        /// </summary>
        public byte Family
        {
            get
            { return mId[0]; }
        }

        /// <summary>
        /// A company-based grouping of devices into a larger product line.
        /// </summary>
        public byte Series
        {
            get
            { return mId[1]; }
        }

        /// <summary>
        /// A device distinguished by certain characteristics or features. Ex: 456M
        /// </summary>
        public byte Model
        {
            get
            { return mId[2]; }
        }

        /// <summary>
        /// An enhanced or modified version of a device model. Ex: 2210-30
        /// </summary>
        public byte Revision
        {
            get
            { return mId[3]; }
        }

        /// <summary>
        /// Returns the full integer without any byte seperation.
        /// </summary>
        public uint All
        {
            get
            { return BitConverter.ToUInt32(mId, 0); }
        }

        /// <summary>
        /// Checks if a lower ThingToCompare is compatible with current device with major ThingComparingAgainst
        /// </summary>
        /// <param name="deviceProductId">Current device product id as a uint.</param>
        /// <returns></returns>
        public bool IsProductSupported(uint deviceProductId)
        {
            return IsProductSupported(new ProductId(deviceProductId));
        }

        /// <summary>
        /// Checks if a lower ThingToCompare is compatible with current device with major ThingComparingAgainst
        /// </summary>
        /// <param name="deviceProductId">Current device product id.</param>
        /// <returns></returns>
        public bool IsProductSupported(ProductId deviceProductId)
        {
            // Family and Series must match exactly. Only this instance's Model and Revision act as
            // wildcards when set to Any. An Any in deviceProductId must be matched literally.
            var isSupported = (Family == deviceProductId.Family) && (Series == deviceProductId.Series) &&
                              ((Model == deviceProductId.Model) || (Model == Any)) &&
                              ((Revision == deviceProductId.Revision) || (Revision == Any));
            return isSupported;
        }

        /// <summary>
        /// Converst the char part of the string W.X.Y.Z into a byte.
        /// </summary>
        /// <param name="str">The string to convert into a byte.</param>
        /// <returns>The value.</returns>
        private static byte ToValue(string str)
        {
            // "*" and "255" both give Any, so ToString writes either one back as "*". Any other
            // text must be 0–255, or byte.Parse throws.
            return str == "*" ? Any : byte.Parse(str);
        }

        /// <summary>
        /// Converts a byte in the id string to a char.
        /// </summary>
        /// <param name="b">The byte to convert to a char</param>
        /// <returns>The resulting char.</returns>
        private static string ToChar(byte b)
        {
            return b == Any ? "*" : b.ToString();
        }
    }
}
