namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Builds a TELVAREN 16-bit type ID.
    /// <para>
    /// TELVAREN 16-bit type IDs follow the following format:
    /// </para>
    /// <list type="bullet">
    /// <item>bit 15: true if Exception object</item>
    /// <item>bit 14: true if object is an array of the specified type</item>
    /// <item>bit 12: true if the type belongs to a nominal facility</item>
    /// <item>bits 11-5: a 7 bit number identifying the module where
    /// the TELVAREN type is defined</item>
    /// <item>bits 4-0: the 5 bit number specifying a TELVAREN type defined in the
    /// module defined in bits 11-5</item>
    /// </list>
    /// </summary>
    internal struct TelvarenTypeId16
    {
        public TelvarenTypeId16(short value)
        {
            Value = value;
        }

        public TelvarenTypeId16(bool exception, int facility, int group, int number)
        {
            Value = 0;
            if (exception)
                Value = ExceptionFlag;
            // The facility number itself is dropped, and only a single flag bit records it. Group
            // is cut to 7 bits, so groups above 127 wrap.
            if (facility != 0)
                Value |= 0x1000;
            Value |= (short)(((group & 0x7F) << NumberBits) |
                             (number & 0x1F));
        }

        public TelvarenTypeId16(bool exception, int facility, int group, int number,
                         bool isArray)
            : this(exception, facility, group, number)
        {
            if (isArray)
                Value |= ArrayFlag;
        }

        public const short ExceptionFlag = unchecked((short)0x8000),
                         ArrayFlag = 0x4000;
        public const short NumberBits = 5,
                         GroupBits = 7;

        public short Value;

        public static bool IsValid(short value)
        {
            // Bit 13 must be clear for a valid 16-bit ID. It is never set by the constructors
            // above.
            return (value & 0x2000) == 0;
        }

        public bool IsException
        {
            get { return (Value & ExceptionFlag) != 0; }
        }
        public bool IsArray
        {
            get { return (Value & ArrayFlag) != 0; }
        }
        public bool Facility
        {
            get { return (Value & 0x1000) != 0; }
        }
        public int Group
        {
            get { return (Value >> NumberBits) & 0x7F; }
        }

        public int Number
        {
            get { return (Value) & 0x1F; }
        }

        public static int ToTypeId32(short value, int nominalFacility)
        {
            var id16 = new TelvarenTypeId16(value);
            return id16.ToTypeId32(nominalFacility);
        }

        public int ToTypeId32(int nominalFacility)
        {
            // The facility flag is expanded back to the caller's nominal facility, or 0 if the
            // flag is clear. A round trip through the 16-bit form keeps the facility only if the
            // caller passes the same nominal value.
            var id32 = new TelvarenTypeId(IsException,
                                     Facility ? nominalFacility : 0,
                                     Group, Number, IsArray);
            return id32.Value;
        }
    }
}
